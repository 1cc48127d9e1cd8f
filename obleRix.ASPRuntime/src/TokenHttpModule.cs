/*
 * On AcquireRequestState, makes sure each .aspx request other than default and license pages, and
 * each .ascx request, has a security token in session. A session token the token service still
 * accepts is kept; otherwise an anonymous token is fetched, stored under TOKEN and copied into the
 * proxy's login context. If no token can be had, the session records the login page and the return
 * path, and the request is redirected to _app_page.aspx. InitToken runs the same check on demand
 * for the current request.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using PortalBuilder.Base;
using PortalBuilder.PortalRuntime;
using PortalBuilder.ASP;
using oXPortalProxy = PortalBuilder.Proxy.oXPortalProxy;
using PortalBuilder.PortalServices;
using PortalBuilder.Model;
using System.Web.SessionState;
using System.IO;

namespace PortalBuilder.ASP
{
    public class TokenHttpModule : IHttpModule,IRequiresSessionState
    {
        /// <summary>
        /// Returns null when no module is registered under the name TokenHttpModule or when that
        /// module is of another type.
        /// </summary>
        public static TokenHttpModule TokenModule
        {
            get
            {
                TokenHttpModule tokenModule = HttpContext.Current.ApplicationInstance.Modules["TokenHttpModule"] as TokenHttpModule;
                return tokenModule;
            }

        }
        /// <summary>
        /// Static, so one value serves all requests and users; each request left without a token
        /// overwrites it.
        /// </summary>
        protected  static string m_RedirectURL = string.Empty;

        public static string RedirectURL
        {
            get { return TokenHttpModule.m_RedirectURL; }
            set { TokenHttpModule.m_RedirectURL = value; }
        }
        protected static ISecurityToken m_Token = null;
        public static ISecurityToken Token
        {
            get
            {
                // Needs session state; throws when HttpContext.Current is null and returns null
                // when its Session is null, such as outside AcquireRequestState.
                return HttpContext.Current.Session == null ? null : HttpContext.Current.Session["TOKEN"] as ISecurityToken;
            }
            // Unlike the getter, the setter has no null check and needs a session.
            set
            {
                HttpContext.Current.Session["TOKEN"] = value;
            }
        }
        public void Dispose()
        {

        }
        // In the Init() method, register for the AcquireRequestState event.
        public void Init(HttpApplication context)
        {
            context.AcquireRequestState +=
                new EventHandler(context_AcquireRequestState);

        }
        private void context_AcquireRequestState(object sender, EventArgs e)
        {

             HttpApplication app = sender as HttpApplication;
            HttpRequest request = app.Request;
            HttpResponse response = app.Response;
            ISecurityToken token=null;
            if (!RequestToken(request))
                return;
            ITokenService tokenService = (ITokenService)oXPortalProxy.Proxy.PortalServices.GetService(typeof(ITokenService));

            token = TokenHttpModule.Token;
            if (token != null)
            {
                // Only a successful call that reports false discards the token; a failed service
                // call keeps it.
                ServiceReturn<bool> r = tokenService.ValidToken(token.Token);
                if (r.Sucess)
                    if (!r.Object)
                        token = null;
            }
            if (token == null)
            {
                token = tokenService.AnonymousToken().Object;
                // Written even when the anonymous token is null, which replaces any stale session
                // token.
                if (app.Session != null)
                    app.Session["TOKEN"] = token;
                if (token != null)
                {
                ILoginContext loginContext = oXPortalProxy.Proxy.LoginContext;
                loginContext.Token = token;
                loginContext.UserAccount = new UserAccount(token.UserID, token.UserName);
                loginContext.Person = new Person();
                loginContext.Person.FirstName = token.UserName;
                // UserID must parse as an integer, so "42" gives 42 and a non-numeric ID throws
                // FormatException.
                loginContext.Person.UserAccountID = int.Parse(token.UserID);
                }

            }
            if (token == null)
            {
                if (HttpContext.Current.Session != null)
                {
                    HttpContext.Current.Session["APP_PAGE"] = "UserLogin.aspx";
                if (!request.Path.EndsWith("_app_page.aspx"))
                {
                     string query = HttpContext.Current.Request.QueryString.ToString();
                     // A request for /Pages/Home.aspx with query id=5 stores
                     // /Pages/Home.aspx?id=5; an empty query leaves a trailing question mark.
                     // Redirecting with endResponse true ends the request, so the lines after this
                     // block run only without a session or on _app_page.aspx itself.
                     HttpContext.Current.Session["REDIRECT_LOGIN"] = request.Path+"?"+query;
                     response.Redirect(request.ApplicationPath + "/_app_page.aspx",true);
                }
                }
                m_RedirectURL =request.Path;
                object target=HttpContext.Current.Request["target"];
            }



        }

        /// <summary>
        /// The .aspx suffix test is case-sensitive, while the default and license test runs on the
        /// lowered path: /Default.aspx gets no token, and any path ending in default.aspx, such as
        /// /UserDefault.aspx, is skipped too.
        /// </summary>
        private bool RequestToken(HttpRequest request)
        {
            if (request.Path.EndsWith(".aspx"))
            {
                string name = request.Path.ToLower();
                if (name.EndsWith("default.aspx")||
                    name.EndsWith("license.aspx")
                    )
                    return false;
                else
                    return true;
            }
            else if (request.Path.EndsWith(".ascx"))
            {
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Passes the current ApplicationInstance as sender, so the same filter, validation and
        /// redirect rules apply; needs HttpContext.Current.
        /// </summary>
        public void InitToken()
        {
            context_AcquireRequestState(HttpContext.Current.ApplicationInstance, new System.EventArgs());
        }
    }
}
