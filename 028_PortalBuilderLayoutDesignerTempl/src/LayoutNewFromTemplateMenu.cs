using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;

using PortalBuilder.IDE;
using PortalBuilder.Base;
using PortalBuilder.PortalServices;
using PortalBuilder.LayoutDesigner.Templates.Properties;


namespace PortalBuilder.LayoutDesigner.Templates
{
    /// <summary>
    /// Also registered as a command, so the factory can invoke it by this path as well as from the
    /// menu.
    /// </summary>
    [Command("IDE\\Layout\\NewFromTemplate\\")]
    [oXMenuItem("PortalBuider\\MainMenu\\Designers\\Layout\\NewFromTemplate\\", 3)]
    public class LayoutNewFromTemplateMenu : AbstractMenuCommand
    {
        public LayoutNewFromTemplateMenu()
            : base()
        {
            Path = "PortalBuider\\MainMenu\\Designers\\Layout\\NewFromTemplate\\";
            Index = 3;
            this.Text = cydeNex.Language.GetString("STR_NEWFROMTEMPLATE_LAYOUT");
            // Draws a separator above this entry, splitting it from the plain New command.
            this.BeginSeparator = true;
            Icon = Resource1.Img_Report;
        }

        public override void OnParentPopup()
        {
            base.OnParentPopup();
            this.IsEnabled = true;
            IPortalModelManagerService s = (IPortalModelManagerService)oXPortalServices.Services.GetService(typeof(IPortalModelManagerService));
            if (s != null)
            {
                ServiceReturn<Model.CPortal> p = s.GetPortal();

                // Same rule as New: only a successful lookup that returns no portal disables the
                // entry.
                if (p.Sucess && p.Object == null)
                {
                    this.IsEnabled = false;
                }
            }
        }
    }
}
