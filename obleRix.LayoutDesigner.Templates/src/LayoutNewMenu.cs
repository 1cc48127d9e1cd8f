/*
 * Gives the open portal an empty layout. OnParentPopup disables the item only when the portal
 * model service succeeds yet reports no portal. Run swaps in a new empty frame collection and
 * passes the layout to LayoutNewFromTemplateMenu.ShowLayout, which flags the portal as changed and
 * refreshes open layout designers.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;

using PortalBuilder.IDE;
using PortalBuilder.Base;
using PortalBuilder.PortalServices;
using PortalBuilder.LayoutDesigner.Templates.Properties;

namespace PortalBuilder.LayoutDesigner.Templates
{
    [oXMenuItem("PortalBuider\\MainMenu\\Designers\\Layout\\New\\", 0)]
    public class LayoutNewMenu : AbstractMenuCommand
    {
        public LayoutNewMenu()
            : base()
        {
            Path = "PortalBuider\\MainMenu\\Designers\\Layout\\New\\";
            Index = 0;
            this.Text = cydeNex.Language.GetString("STR_NEW_LAYOUT");
            Icon = Resource1.Img_New;
        }

        public override void OnParentPopup()
        {
            base.OnParentPopup();
            // A missing service or a failed query leaves the item enabled.
            this.IsEnabled = true;
            IPortalModelManagerService s = (IPortalModelManagerService)oXPortalServices.Services.GetService(typeof(IPortalModelManagerService));
            if (s != null)
            {
                ServiceReturn<Model.CPortal> p = s.GetPortal();

                if (p.Sucess && p.Object == null)
                {
                    this.IsEnabled = false;
                }
            }
        }

        /// <summary>
        /// Gives the portal a layout without frames.
        /// </summary>
        public override object Run()
        {
            // The layout object is edited in place rather than replaced, so its UMID and other
            // properties stay as they were.
            Model.IPortalLayout layout = oXPortalManager.Manager.Portal.LayoutModel;
            layout.FrameCollection = new Model.PortalLayoutFrameCollection();
            LayoutNewFromTemplateMenu.ShowLayout(layout);
            return null;
        }
    }
}
