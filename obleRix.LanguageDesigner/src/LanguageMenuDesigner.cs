/*
 * Adds a menu command that opens the language designer. Each time the parent menu pops up, the
 * command recomputes whether it is enabled from the loaded portal and the open workspace contents.
 * Running the command builds the designer through the factory and shows it in the workspace.
 */
using System;
using System.Text;
using PortalBuilder.Base;
using PortalBuilder.Base.Factory;
using PortalBuilder.IDE;
using System.Windows.Forms;

namespace PortalBuilder.LanguageDesigner
{
    [oXMenuItemAttribute("PortalBuider\\MainMenu\\Designers\\LanguageDesigner\\",7)]
    public class LanguageMenuDesigner:AbstractMenuCommand
    {
        public LanguageMenuDesigner()
        {
            Path = "PortalBuider\\MainMenu\\Designers\\LanguageDesigner\\";
            Index = 5;
            
            Text = cydeNex.Language.GetString("STR_Language_Designer");
            m_Icon = Properties.Resource1.Language_Designer;
            
        }

        /// <summary>
        /// Runs on every parent popup, so the enabled state always reflects the current portal and
        /// workspace. The command is disabled when no portal is loaded or when any open content is
        /// already a ucLanguageDesigner.
        /// </summary>
        public override void OnParentPopup()
        {
            base.OnParentPopup();
            if (oXPortalManager.Manager.Portal == null)
            {
                IsEnabled = false;
            }
            else
            {
                IsEnabled = true;
                foreach(IWindowContent content in oXWorkSpace.WorkSpace.WindowContents)
                {
					if (content is ucLanguageDesigner)
                    {
                        IsEnabled = false;
                        break;
                    }
                }
            }
        }
        public override object Run()
        {
            // The cast throws InvalidCastException if the created designer does not implement
            // IWindowContent.
            IModelDesigner designer = oXFactory<IModelDesigner, ModelDesignerBuider>.Factory.Create("LanguageDesigner");
            oXWorkSpace.WorkSpace.ShowWindowContent((IWindowContent)designer);
            return null;

        }
    }
    
}
