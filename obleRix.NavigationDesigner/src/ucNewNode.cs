/*
 * The new navigation node dialog: on OK a node with the given name and description is added below
 * the designer's selected node. A node needs a name, so OK is refused while it is empty.
 */
using System.Drawing;
using System.Windows.Forms;
using PortalBuilder.IDE;
using PortalBuilder.Model;
using PortalBuilder.PortalServices;

namespace obleRix.NavigationDesigner
{
    public class ucNewNode : UserControl, IDialogContent
    {
        private IWorkspaceDialog m_WorkspaceDialog = null;
        private TextBox txtName = new TextBox();
        private TextBox txtDescription = new TextBox();

        public ucNewNode()
        {
            // Each control is docked Top and brought to the front, so later ones are laid out
            // below earlier ones. Top to bottom, this gives name label, name box, description
            // label, description box.
            foreach (Control control in new Control[] { new Label { Text = cydeNex.Language.GetString("STR_NAME") }, txtName,
                new Label { Text = cydeNex.Language.GetString("STR_DESCRIPTION") }, txtDescription })
            {
                control.Dock = DockStyle.Top;
                Controls.Add(control);
                control.BringToFront();
            }
        }

        /// <summary>
        /// Must be set before OK is pressed, since the closing handler calls AddNode on it.
        /// </summary>
        public INavigationDesigner Designer { get; set; }

        public Control Control
        {
            get { return this; }
        }

        public IWorkspaceDialog WorkspaceDialog
        {
            get { return m_WorkspaceDialog; }
            set
            {
                m_WorkspaceDialog = value;
                // A null dialog is stored, but nothing is subscribed.
                if (m_WorkspaceDialog == null)
                    return;
                m_WorkspaceDialog.Title = cydeNex.Language.GetString("STR_NEW_NAVIGATION_NODE");
                m_WorkspaceDialog.WorkspaceDialogClosing += WorkspaceDialog_WorkspaceDialogClosing;
            }
        }

        private void WorkspaceDialog_WorkspaceDialogClosing(object sender, WorkspaceDialogEventArgs e)
        {
            // Cancel and any other button close without adding a node.
            if (e.Button != WorkspaceDialogButtons.OK)
                return;
            // A whitespace-only name counts as empty. Setting Cancel keeps the dialog open, with
            // no message.
            if (txtName.Text.Trim().Length == 0)
            {
                e.Cancel = true;
                return;
            }
            NavigationNode node = new NavigationNode();
            // The cast throws if the registered service is not an IGUIDService.
            node.UMID = ((IGUIDService)oXPortalServices.Services.GetService(typeof(IGUIDService))).GetGUID();
            // The name is trimmed, while the description is kept exactly as typed.
            node.Name = txtName.Text.Trim();
            node.Description = txtDescription.Text;
            Designer.AddNode(node);
        }

        public Size DialogSize
        {
            get { return new Size(360, 140); }
        }
    }
}
