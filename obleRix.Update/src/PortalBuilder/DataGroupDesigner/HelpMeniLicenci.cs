/*
 * Help menu command that opens the licence manager when run, with a caption and icon taken from
 * the host's resources.
 */
using System;
using System.Text;
using PortalBuilder.Base;
using LicenseManager;

namespace PortalBuilder.DataGroupDesigner
{
    [oXMenuItemAttribute("PortalBuider\\MainMenu\\Help\\Licenci\\", 4)]
    public class HelpMeniLicenci : AbstractMenuCommand
    {
        #region  Constructor(s)
        public HelpMeniLicenci()
            : base()
        {
            // Index 4 places this entry just before the update entry, which uses 5, under Help.
            Index = 4;
            Text = PortalBuilder.IDE.cydeNex.Language.GetString("STR_Licenci");
            Path = @"PortalBuider\MainMenu\Help\Licenci\";
            ImageID = "BMP_Licenci";
        }
        #endregion Constructor(s)

        public override object Run()
        {
            // Run always returns null to the host.
            LicenseCheker.ShowLicenseManager();
            return null;
        }
    }
}
