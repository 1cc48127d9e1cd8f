/*
 * Shows localized access-denied text in the page's lblMessage label once the base page has loaded.
 */
using System;
using System.Web.UI.WebControls;
using PortalBuilder.Proxy;
using PortalBuilder.Base;

namespace PortalBuilder.ASP
{
    public class AccessDenyPage : BasePage
    {
        public AccessDenyPage() { }
        ~AccessDenyPage() { }

        protected Label lblMessage => (Label)this.FindControl("lblMessage");

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Does nothing when the markup has no control with that ID.
            if (lblMessage != null)
            {
                lblMessage.Text = oXPortalProxy.Proxy.Language.GetString("STR_ACCESS_DENY_MESSAGE");
            }
        }
    }
}
