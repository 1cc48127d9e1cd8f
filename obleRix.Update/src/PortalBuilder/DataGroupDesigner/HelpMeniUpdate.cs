/*
 * Help menu command that opens the new-version dialog with the default download address.
 */
using System;
using System.Text;
using PortalBuilder.Base;
using ZalmeDor.UpdateNewVersion;

namespace PortalBuilder.DataGroupDesigner
{
    [oXMenuItemAttribute("PortalBuider\\MainMenu\\Help\\Update\\", 5)]
    public class HelpMeniUpdate : AbstractMenuCommand
    {
        #region  Constructor(s)
        public HelpMeniUpdate()
            : base()
        {
            // Index and Path repeat the attribute's values; the caption comes from the host's
            // language table.
            Index = 5;
            Text = PortalBuilder.IDE.cydeNex.Language.GetString("STR_Update_App");
            Path = @"PortalBuider\MainMenu\Help\Update\";
        }
        #endregion Constructor(s)

        public override object Run()
        {
            // Any exception from building or showing the dialog is dropped, so Run always returns
            // null.
            try
            {
                oXNewVersion.Get();
            }
            catch (Exception)
            {
            }
            return null;
        }
    }
}
