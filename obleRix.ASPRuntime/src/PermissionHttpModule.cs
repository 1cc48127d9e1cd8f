/*
 * Checks, before each request's handler runs, whether the signed-in user may use it, and gives
 * controls the same permission service through HasPermission. Init hooks PreRequestHandlerExecute.
 * For handlers marked IRequestPermissions or IRequestPermissions2, pages are checked once their init phase completes and
 * other handlers are checked at once, both through Process. Each check fetches IPermissionService
 * from the portal proxy and asks it about the user name held in TokenHttpModule.Token. A denied
 * request is redirected to ~/AccessDenyPage.aspx, while the public HasPermission overloads return
 * false instead.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using PortalBuilder.Proxy;
using PortalBuilder.Model;
using PortalBuilder.Base;
namespace PortalBuilder.ASP
{
    public class PermissionHttpModule : System.Web.IHttpModule, IRequiresSessionState, IPermissionCheker
    {
        public PermissionHttpModule()
        {

        }

        #region IHttpModule 成员

        public void Dispose()
        {

        }

        public void Init(HttpApplication context)
        {
            // Runs after session state is acquired and just before the handler executes.
            context.PreRequestHandlerExecute += new EventHandler(context_PreRequestHandlerExecute);
        } 

        void context_PreRequestHandlerExecute(object sender, EventArgs e)
        {
            HttpContext context = ((HttpApplication)sender).Context;
            if (context.Handler is IRequestPermissions || context.Handler is IRequestPermissions2)
            {
                // For pages the check waits for InitComplete, so it runs after the page's Init
                // phase rather than before the page starts.
                if (context.Handler is Page)
                {
                   (context.Handler as Page).InitComplete+=
                       new EventHandler(PermissionHttpModule_InitComplete);

                }
                else
                {
                    // Other handlers are checked immediately.
                    Process(context);
                }
            }
          
        }

        void PermissionHttpModule_InitComplete(object sender, EventArgs e)
        {
             // Uses HttpContext.Current because the event sender is the page, not the context.
             Process( HttpContext.Current);
        }

        protected void ProcessEx(HttpContext oContext)
        {
            HttpResponse Response = oContext.Response;
            IRequestPermissions oIRequestPermissions = oContext.Handler as IRequestPermissions;
            List<int> oPermissions = oIRequestPermissions.Permissions;
            if (oPermissions != null && oPermissions.Count > 0)
            {
                if (TokenHttpModule.Token == null)
                {
                    Response.Redirect("~/AccessDenyPage.aspx", true);
                    return;
                }
                 CRequestPermissions requestPermissions = new CRequestPermissions(oPermissions);
                      
                PortalBuilder.PortalServices.IPermissionService portalService = (PortalBuilder.PortalServices.IPermissionService)
                         oXPortalProxy.Proxy.PortalServices.GetService(typeof(PortalBuilder.PortalServices.IPermissionService));
                ServiceReturn<bool> ret= portalService.HasPermission(TokenHttpModule.Token.UserName, (IRequestPermissions)requestPermissions);
                if (ret.Sucess)
                {
                    if (!ret.Object)
                    {
                        Response.Redirect("~/AccessDenyPage.aspx", true);
                    }
                }
                else
                {
                    throw ret.Exception ;
                }
            }
        }

        protected void Process(HttpContext oContext)
        {
            HttpResponse Response = oContext.Response;
            IRequestPermissions2 IRequesPermission = oContext.Handler as IRequestPermissions2;
            if (IRequesPermission == null && oContext.Handler is IRequestPermissions)
            {
                ProcessEx(oContext);
                return;
            }
            // Handlers that implement IRequestPermissions2 are checked when they list at least one
            // permission item; handlers with only IRequestPermissions go through ProcessEx.
            if (IRequesPermission != null && IRequesPermission.PermissionItems != null && IRequesPermission.PermissionItems.Count > 0)
            {
                if (TokenHttpModule.Token == null)
                {
                    Response.Redirect("~/AccessDenyPage.aspx", true);
                    return;
                }
                PortalBuilder.PortalServices.IPermissionService portalService = (PortalBuilder.PortalServices.IPermissionService)
                         oXPortalProxy.Proxy.PortalServices.GetService(typeof(PortalBuilder.PortalServices.IPermissionService));
                ServiceReturn<bool> ret = portalService.HasPermission(TokenHttpModule.Token.UserName, IRequesPermission);
                if (ret.Sucess)
                {
                    if (!ret.Object)
                    {
                        // Passing true ends the response here, so the handler produces no output
                        // for a denied user.
                        Response.Redirect("~/AccessDenyPage.aspx", true);
                    }
                }
                else
                {
                    // A failed service call is rethrown, not treated as a denial.
                    throw ret.Exception;
                }
            }
           
        }



        /// <summary>
        /// A null or empty name always grants; a service failure or any other exception yields
        /// false.
        /// </summary>
        public bool HasPermission(string permisionName)
        {
            bool bFlag = false;

            try
            {
               
                if (!string.IsNullOrEmpty(permisionName))
                {
                    PortalBuilder.PortalServices.IPermissionService portalService = (PortalBuilder.PortalServices.IPermissionService)
                              oXPortalProxy.Proxy.PortalServices.GetService(typeof(PortalBuilder.PortalServices.IPermissionService));
                    ServiceReturn<bool> ret = portalService.HasPermission(TokenHttpModule.Token.UserName, permisionName);
                    if (ret.Sucess)
                        bFlag = ret.Object;
                    else
                        throw ret.Exception;
                }
                else
                {
                    bFlag = true;
                }
            }
            catch
            {

            }

            return bFlag;

        }

        public bool HasPermission(int permisionID)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// An empty or null permission list grants, and a failed call leaves the result false. Any
        /// exception, including one from a null argument, is swallowed and yields false.
        /// </summary>
        public bool HasPermission(PortalBuilder.Model.IRequestPermissions requesPermisision)
        {
            bool bFlag = false;

            try
            {
                List<int> oPermissions=  requesPermisision.Permissions ;
                if (oPermissions != null && oPermissions.Count > 0)
                {
                    // The ID list is wrapped in CRequestPermissions before it is sent to the
                    // service.
                    CRequestPermissions requestPermissions = new CRequestPermissions(oPermissions);

                    PortalBuilder.PortalServices.IPermissionService portalService = (PortalBuilder.PortalServices.IPermissionService)
                             oXPortalProxy.Proxy.PortalServices.GetService(typeof(PortalBuilder.PortalServices.IPermissionService));
                    ServiceReturn<bool> ret = portalService.HasPermission(TokenHttpModule.Token.UserName, (IRequestPermissions)requestPermissions);
                    if (ret.Sucess)
                        bFlag = ret.Object;
                }
                else
                {
                    bFlag = true;
                }
            }
            catch
            {

            }

            return bFlag;
        }

        /// <summary>
        /// No token means no signed-in user, so the answer is false. A null request or one with no
        /// items grants, and a failed service call denies; exceptions from the service are not
        /// caught here.
        /// </summary>
        public bool HasPermission(IRequestPermissions2 requesPermisision)
        {

            bool bValue = true;
            if (TokenHttpModule.Token == null)
                return false;

            if (requesPermisision != null && requesPermisision.PermissionItems != null && requesPermisision.PermissionItems.Count > 0)
            {
                PortalBuilder.PortalServices.IPermissionService portalService = (PortalBuilder.PortalServices.IPermissionService)
                         oXPortalProxy.Proxy.PortalServices.GetService(typeof(PortalBuilder.PortalServices.IPermissionService));
                ServiceReturn<bool> ret = portalService.HasPermission(TokenHttpModule.Token.UserName, requesPermisision);
                if (ret.Sucess)
                    bValue = ret.Object;
                else
                    bValue = false;
            }

            return bValue;
           
        }

        #endregion
    }
}
