/*
 * Main-menu command that opens the navigation designer for the current portal. Each time the
 * parent menu pops up, the command is enabled only when a portal is loaded and no
 * ucNavigationDesigner is already among the workspace's window contents. Run builds the designer
 * through the factory, keyed by the NavigationModel type name, shows it, and then hands it the
 * portal's navigation model.
 */
using System;
using System.Text;
using PortalBuilder.Base;
using PortalBuilder.IDE;
using PortalBuilder.Model;
using obleRix.NavigationDesigner.Properties;

namespace obleRix.NavigationDesigner
{
    [oXMenuItemAttribute(@"PortalBuider\MainMenu\Designers\NaviagtionDesigner\", 5)]
    public class NavigationMenuDesigner : AbstractMenuCommand
    {
        public NavigationMenuDesigner()
            : base()
        {
            this.Path = @"PortalBuider\MainMenu\Designers\NaviagtionDesigner\";
            this.Index = 4;
            this.Text = cydeNex.Language.GetString("STR_Navigation_Designer");
            m_Icon = Resources.Navigation_Designer;
        }


        public override void OnParentPopup()
        {
            base.OnParentPopup();
            // With no portal there is no navigation model for Run to load, so the command is
            // disabled.
            if (oXPortalManager.Manager.Portal == null)
            {
                IsEnabled = false;
                return;
            }
            IsEnabled = true;
            // Finding an open ucNavigationDesigner disables the command, so only one designer
            // window is opened this way.
            foreach (IWindowContent winContent in oXWorkSpace.WorkSpace.WindowContents)
            {
                if (winContent is ucNavigationDesigner)
                {
                    IsEnabled = false;
                    break;
                }
            }
        }

        public override object Run()
        {
            IModelDesigner modelDesigner = PortalBuilder.Base.Factory.oXFactory<IModelDesigner, ModelDesignerBuider>.Factory.Create((typeof(NavigationModel)).Name);
            oXWorkSpace.WorkSpace.ShowWindowContent(modelDesigner);
            // The model is assigned after the window is shown. For ucNavigationDesigner that
            // assignment builds the tree and selects its workspace window if one is already set.
            modelDesigner.Model = oXPortalManager.Manager.Portal.NavigationModel;

            return null;
        }

    }
}
