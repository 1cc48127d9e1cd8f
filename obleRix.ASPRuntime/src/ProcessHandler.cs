/*
 * Request handler that requires authentication; both handling a request and validating its
 * parameters throw an exception on every call.
 */
using System;
using PortalBuilder.Base;
using System.Web;

namespace PortalBuilder.ASP
{
    public class ProcessHandler : BaseHttpHandler
    {

        public ProcessHandler()
        { }
        ~ProcessHandler()
        { }
        public override bool RequiresAuthentication
        {
            // Returns true for every request, whatever the context.
            get { return true; }
        }

        protected override void HandleRequest(HttpContext context)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override bool ValidateParameters(HttpContext context) 
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
