/*
 * Runs a named portal process transition for the current HTTP request. It looks up the transition
 * through the portal model manager service and checks permission. It then runs each of the
 * transition's actions with the caller's page temporarily set as the start node's page, and
 * redirects to the end node's page. HasPermission repeats the lookup and check without running
 * anything. Init and Dispose are empty, so the module hooks no pipeline events, and the context
 * helpers depend on a live request.
 */
using System;
using System.Web;
using PortalBuilder.Base;
using PortalBuilder.Model;
using PortalBuilder.PortalServices;

namespace PortalBuilder.ASP
{
    public class ProcessHttpModule 
        : IHttpModule
        , IProcessHandler
    {
        public ProcessHttpModule()
        {
        }

        ~ProcessHttpModule()
        {
        }

        /// <summary>
        /// Each helper reads HttpContext.Current at call time instead of caching it, so they all
        /// return null when no request is active.
        /// </summary>
        protected HttpContext Context
        {
            get
            {
                return HttpContext.Current;
            }
        }

        protected HttpApplicationState Application
        {
            get
            {
                if (Context != null)
                    return Context.Application;
                return null;
            }
        }

        protected HttpApplication ApplicationInstance
        {
            get
            {
                if (Context != null)
                    return Context.ApplicationInstance;
                return null;
            }
        }

        protected HttpRequest Request
        {
            get
            {
                if (Context != null)
                    return Context.Request;
                return null;
            }
        }

        protected HttpResponse Response
        {
            get
            {
                if (Context != null)
                    return Context.Response;
                return null;
            }
        }

        protected HttpServerUtility Server
        {
            get
            {
                if (Context != null)
                    return Context.Server;
                return null;
            }
        }

        protected System.Web.SessionState.HttpSessionState Session
        {
            get
            {
                if (Context != null)
                    return Context.Session;
                return null;
            }
        }

        /// <summary>
        /// Actions run in enumeration order, and the first one that throws stops the rest. Its
        /// failure is rethrown with the action's name as the message, for example "Action: Save",
        /// and the original exception as the inner exception.
        /// </summary>
        protected void ProcessTransition(INodeTransition nodeTransition)
        {
            // Starts empty so that a failure before any action name is read reports just "Action:
            // ".
            string currentActionName = "";
            try
            {
                if (nodeTransition.Actions != null)
                {
                    foreach (IAction action in nodeTransition.Actions)
                    {
                        currentActionName = action.ActionName;
                        action.Execute(nodeTransition);
                    }
                }

            }
            catch (Exception ex)
            {
                throw new Exception(String.Concat("Action: ", currentActionName), ex);
            }
        }

        public void Dispose()
        {
        }

        public void Init(HttpApplication context)
        {
        }

        #region IProcessHandler 成员

        public void Process(string processName, string nodeName, string transitionName, IPortalPage portalPage)
        {
            // This diagnostic line is written to the response on every call, including calls that
            // are denied or redirected.
            Response.Write(string.Format("Process:{0};Node:{1};Transition:{2}", processName, nodeName, transitionName));

            IPortalModelManagerService portalModelManagerService = (IPortalModelManagerService)PortalBuilder.Proxy.oXPortalProxy.Proxy.PortalServices.GetService(typeof(IPortalModelManagerService));
            
            ServiceReturn<INodeTransition> serviceReturn = portalModelManagerService.GetTransition(processName, nodeName, transitionName);
            if (serviceReturn.Sucess)
            {
                // A denial ends processing here, so no action runs for an unauthorized user.
                bool hasPermission =( oXPermissionCheker.Premission.HasPermission(serviceReturn.Object));
                if (!hasPermission)
                {
                    RedirectToPage("~/AccessDenyPage.aspx");
                    return;
                }

                // The finally block puts this saved page back, so the caller's page is visible to
                // the actions only for the duration of this call, even if one of them throws.
                IPortalPage defaultPage = serviceReturn.Object.StartNode.Page;
                try
                {
                    serviceReturn.Object.StartNode.Page = portalPage;
                    ProcessTransition(serviceReturn.Object);
                    if (serviceReturn.Object.EndNode != null)
                    {
                        // The target is built from the end node page's UMID, so a UMID of "abc"
                        // gives "~/abc.umid". A transition with no end node causes no redirect.
                        string page = "~/" + serviceReturn.Object.EndNode.Page.UMID + ".umid";
                        RedirectToPage(page);
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    serviceReturn.Object.StartNode.Page = defaultPage;
                }

            }
            else
            {
                // A failed lookup surfaces the service's own exception to the caller.
                throw serviceReturn.Exception;
            }
        }

        public bool HasPermission(string processName, string nodeName, string transitionName, IPortalPage portalPage)
        {
            IPortalModelManagerService portalModelManagerService = (IPortalModelManagerService)PortalBuilder.Proxy.oXPortalProxy.Proxy.PortalServices.GetService(typeof(IPortalModelManagerService));

            ServiceReturn<INodeTransition> serviceReturn = portalModelManagerService.GetTransition(processName, nodeName, transitionName);
            if (serviceReturn.Sucess)
            {
                bool hasPermission = (oXPermissionCheker.Premission.HasPermission(serviceReturn.Object));
                return hasPermission;
            }

            // A failed lookup counts as permitted here, whereas Process throws in the same case.
            return true;
        }
        #endregion

        /// <summary>
        /// CompleteRequest makes the pipeline skip to EndRequest, and passing false to Redirect
        /// sets the redirect without ending the response, so control returns normally to the
        /// caller.
        /// </summary>
        private void RedirectToPage(string page)
        {
            HttpContext.Current.ApplicationInstance.CompleteRequest();
            Response.Redirect(page, false);
        }
    }
}
