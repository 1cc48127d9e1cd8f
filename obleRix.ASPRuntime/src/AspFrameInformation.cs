/*
 * A panel that builds its child controls during load, before the base load runs, so they already
 * exist when load handlers use them.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;


using PortalBuilder.Base;
using PortalBuilder.Proxy;
using PortalBuilder.ASP;



namespace PortalBuilder.ASP
{
    public class AspFrameInformation : Panel 
    {
        public AspFrameInformation()
        {
        }
        ~AspFrameInformation() { }

        protected override void OnLoad(EventArgs e)
        {
            EnsureChildControls();

            base.OnLoad(e);
        }

    }
}
