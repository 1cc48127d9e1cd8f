/*
 * Runs on each load of the entry page and picks one of three outcomes, checking the license before
 * the portal, so an unlicensed site is never told whether a portal exists.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace PortalBuilder.ASP
{
    public class DefaultPage : System.Web.UI.Page
    {
        #region // Constructors //
        public DefaultPage()
        {
        }

        ~DefaultPage()
        {
        }
        #endregion

        #region // OnLoad Methods //
        /// <summary> OnLoad Method </summary>
        /// <param name="e"> Event Args </param>
        protected override void OnLoad(System.EventArgs e)
        {
            // Calling the base first raises the page's Load event before any redirect can end the
            // response.
            base.OnLoad(e);
            //Check for License
            // We are to see if the license exists, then we are to see if the project exists setup
            //we are to redirect based on logic
            if (!LicenseModule.HasLicense)
            {
                // This overload ends the response, so nothing after it runs for an unlicensed
                // visitor.
                Response.Redirect("~/License.aspx");
            }
            else if (!PortalApplication.HasPortal)
            {
                // Only this case stays on the page, writing plain text into the response.
                Response.Write("NO PORTAL");
            }
            else
                Response.Redirect("~/Main.aspx");
        }
        #endregion
    }
}
