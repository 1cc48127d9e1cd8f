/*
 * Serves the engine log text file from the application root as the HTTP response, with no
 * authentication and no parameter checks.
 */
using System.Web;
using System.IO;
using System.Web.SessionState;
namespace PortalBuilder.ASP
{
    public class ErrorLogHandler : BaseHttpHandler
    {
        public ErrorLogHandler()
            : base()
        {
        }
        ~ErrorLogHandler()
        {
        }
	    public override bool RequiresAuthentication 
        {
            get { return false; }
        }
        protected override void HandleRequest(HttpContext context)
        {
            string strLogFile = context.Server.MapPath("~/oXEngineLog.txt");
            // When the file is absent nothing is written, so the response stays empty.
            if (File.Exists(strLogFile))
                context.Response.WriteFile(strLogFile);
        }

        public override bool ValidateParameters(HttpContext context)
        {
            return true;
        }
    }
}
