/*
 * Sends every request on from OnInit and never shows content of its own. A visitor without a token
 * goes to the portal startup page, addressed by its UMID plus ".umid". A signed-in visitor goes to
 * the URL saved in session under "APP_PAGE". If that URL is missing or is itself an app page or
 * default page, the visitor also goes to the startup page. Each redirect ends the response.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using PortalBuilder.Proxy;
using PortalBuilder.Model;

namespace PortalBuilder.ASP
{
/// <summary>
/// Page that redirects to the stored application page or to the portal startup page.
/// </summary>
public class AppPage : System.Web.UI.Page
{
     /// <summary>
     /// Constructor.
     /// </summary>
     public AppPage()
     {
     }

     /// <summary>
     /// Destructor.
     /// </summary>
    ~AppPage()
     {
     }

     /// <summary>This method raises the <see cref="M:System.Web.UI.Control.Init" /> event.</summary>
     /// <param name="e">The <see cref="T:System.EventArgs" /> object that contains the event data.</param>
     protected override void OnInit(EventArgs e)
     {
          base.OnInit(e);

          // A null token from TokenHttpModule counts as not signed in.
          ISecurityToken token = TokenHttpModule.Token;
          string redirectUrl;

          // return to UMID page
          if (token == null)
          {
               redirectUrl = ((CBaseModel)PortalBuilder.Proxy.oXPortalProxy.Proxy.PortalDescriptor.Portal.PageControlModel.PortalStartupPage).UMID + ".umid";
               // "~/" makes the address relative to the application; passing true ends the
               // response here.
               this.Context.Response.Redirect("~/" + redirectUrl, true);
          }
          else
          {
               // A missing session entry is treated like an empty URL.
               string appPageUrl = (Session["APP_PAGE"] != null) ? (string)Session["APP_PAGE"] : "";

               // redirect to app page.
               if ((appPageUrl != "") && (appPageUrl.EndsWith("_app_page.aspx") == false && appPageUrl.ToLower().EndsWith("default.aspx") == false))
               {
                    // For example, "Orders.aspx" is followed. "Home_app_page.aspx" (case-sensitive
                    // match) or "DEFAULT.ASPX" (matched in any case) falls through to the startup
                    // page.
                    this.Context.Response.Redirect(appPageUrl, true);
               }
               else
               {
                    // return to UMID page
                    redirectUrl = ((CBaseModel)PortalBuilder.Proxy.oXPortalProxy.Proxy.PortalDescriptor.Portal.PageControlModel.PortalStartupPage).UMID + ".umid";
                    // Same startup-page target as the no-token case.
                    this.Context.Response.Redirect("~/" + redirectUrl, true);
               }
          }
     }
}
}
