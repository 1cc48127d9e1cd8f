/*
 * Forwards a request for a designed portal page to the host page ~/_app_page.aspx and passes the
 * built page's virtual path through session state.
 */
using System.Web;
using PortalBuilder.Model;
using PortalBuilder.Proxy;
using System.IO;
using System.Web.SessionState;
using System.Web.UI;
using PortalBuilder.ASP;

namespace PortalBuilder.ASP
{
    public class PortalPageHandler : BaseHttpHandler
    {
        public PortalPageHandler()
        {
           
        }

       
        public override bool RequiresAuthentication
        {
            get
            {
                return false;
            }
        }

        protected override void HandleRequest(HttpContext context)
        {
            // The page name is the requested file's name without its extension, so a file named
            // Home with any extension gives "Home".
            string strPageName = Path.GetFileNameWithoutExtension(Context.Request.PhysicalPath);
            IPortalPage portalPage = oXPortalProxy.Proxy.Portal.PageControlModel.Pages[strPageName];
            // An unknown name writes nothing.
            if (portalPage != null)
            {
                // For example, "Pages/Home.aspx". APP_PAGE and INTERNAL_PAGE are stored per
                // session.
                string strBuildPageVirtualPath = @"Pages/" + portalPage.PageName + ".aspx";

                   string strQueryString= Request.QueryString.ToString();
                   string strQuery = strQueryString.Length > 0 ? "?" + strQueryString : "";
                   Session["APP_PAGE"]=strBuildPageVirtualPath + strQuery;
                   Session["INTERNAL_PAGE"] = true;

                   // Passing true stops this request after the redirect.
                   Response.Redirect("~/_app_page.aspx" + strQuery, true);                  
            }
        }

        public override bool ValidateParameters(HttpContext context)
        {
            return true;
        }
    }
}
