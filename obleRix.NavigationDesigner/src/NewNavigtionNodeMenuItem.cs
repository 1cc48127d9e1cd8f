/*
 * Context-menu commands for a node in the navigation model designer: new, delete and set image.
 * New and delete pass the menu's Owner to commands that tellaRio.Factory.ExecudeCommand looks up
 * by name. Set image edits the selected node directly through FrmImageEditor. Delete and set image
 * read Owner as an INavigationDesigner and recompute their enabled state from its SelectedElement
 * every time the menu opens.
 */
using System;
using System.Text;
using PortalBuilder.Base;
using obleRix.NavigationDesigner.Properties;
using PortalBuilder.IDE;
using PortalBuilder.Model;

namespace obleRix.NavigationDesigner
{
    [oXMenuItemAttribute(@"PortalBulder\NavigationModelDesigner\ConextMenu\NavigationNode\New\", 0)]
    public class NewNavigtionNodeMenuItem : AbstractMenuCommand
    {
        public NewNavigtionNodeMenuItem()
            : base()
        {
            this.Path = @"PortalBulder\NavigationModelDesigner\ConextMenu\NavigationNode\New";
            this.Index = 0;
            this.Text = cydeNex.Language.GetString("STR_NEW_NAVIGATION_NODE");
            m_Icon = Resources.Delete_Navigation_node;                       
        }

        /// <summary>
        /// Adds no enabling rule of its own, so the enabled state is left as the base sets it.
        /// </summary>
        public override void OnParentPopup()
        {
            base.OnParentPopup();            
        }
        
        public override object Run()
        {
            // The command is looked up by the name "NewNavigationNode" and receives Owner as its
            // argument.
            tellaRio.Factory.ExecudeCommand("NewNavigationNode", Owner);
            return null;
        }

    }

    [oXMenuItemAttribute(@"PortalBulder\NavigationModelDesigner\ConextMenu\NavigationNode\Delete\", 1)]
    public class DeleteNavigtionNodeMenuItem : AbstractMenuCommand
    {
        public DeleteNavigtionNodeMenuItem()
            : base()
        {
            this.Path = @"PortalBulder\NavigationModelDesigner\ConextMenu\NavigationNode\Delete\";
            this.Index = 1;            
            this.Text = cydeNex.Language.GetString("STR_DELETE_NAVIGATION_NODE");
            m_Icon = Resources.Delete_Navigation_node;                        
        }

        /// <summary>
        /// Enabled only when the selection is a navigation node other than the portal's root. Nodes
        /// are compared by UMID, and ucNavigationDesigner.DeleteNode checks the root again the same
        /// way.
        /// </summary>
        public override void OnParentPopup()
        {
            base.OnParentPopup();

            INavigationDesigner navigationDesigner = Owner as INavigationDesigner;
            INavigationNode node = navigationDesigner.SelectedElement as INavigationNode;
            if (node != null)
            {
                if(node.UMID != oXPortalManager.Manager.Portal.NavigationModel.RootNode.UMID)
                    IsEnabled = true;
                else
                    IsEnabled = false;
            }
            else
            {
                IsEnabled = false;
            }
        }
        public override object Run()
        {
            // Runs the command named "DeleteNavigationNode" with Owner as its argument.
            tellaRio.Factory.ExecudeCommand("DeleteNavigationNode", Owner);
            return null;
        }
    }

    [oXMenuItemAttribute(@"PortalBulder\NavigationModelDesigner\ConextMenu\NavigationNode\SetImage\", 2)]
    public class SetImageNavigtionNodeMenuItem : AbstractMenuCommand
    {
        public SetImageNavigtionNodeMenuItem()
            : base()
        {
            this.Path = @"PortalBulder\NavigationModelDesigner\ConextMenu\NavigationNode\SetImage\";
            this.Index = 2;           
            this.Text = cydeNex.Language.GetString("STR_IMAGE_NAVIGATION_NODE");
        }
        /// <summary>
        /// Unlike delete, any selected navigation node qualifies here, including the root.
        /// </summary>
        public override void OnParentPopup()
        {
            base.OnParentPopup();

            INavigationDesigner navigationDesigner = Owner as INavigationDesigner;
            INavigationNode node = navigationDesigner.SelectedElement as INavigationNode;
            if (node != null)
            {                
                IsEnabled = true;
            }
            else
            {
                IsEnabled = false;
            }
        }
        /// <summary>
        /// The selection is read again at run time. When the dialog does not return OK, the node
        /// and the dirty flag are left unchanged.
        /// </summary>
        public override object Run()
        {
            INavigationDesigner navigationDesigner = Owner as INavigationDesigner;
            INavigationNode node = navigationDesigner.SelectedElement as INavigationNode;
            if (node != null)
            {
                using (FrmImageEditor editor = new FrmImageEditor())
                {
                    if (editor.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        // The path comes from the editor's ImagePath. Setting IsDirty afterwards
                        // makes the designer raise DirtyChanged.
                        node.ImagePath = editor.ImagePath;                        
                        navigationDesigner.IsDirty = true;
                    }
                }
            }
            return null;
        }
    }
}
