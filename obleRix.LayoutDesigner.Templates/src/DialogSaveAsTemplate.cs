/*
 * Asks for the name of a layout template. The name becomes a folder and file name, so OK is
 * refused while it is empty or holds characters a file name cannot.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using PortalBuilder.IDE;

namespace PortalBuilder.LayoutDesigner.Templates
{
    /// <summary>
    /// The name is only read back through TemplateName; nothing is saved here.
    /// </summary>
    public class DialogSaveAsTemplate : UserControl, IDialogContent
    {
        private IWorkspaceDialog m_WorkspaceDialog = null;
        private TextBox txtName = new TextBox();

        /// <summary>
        /// Both controls dock Top, and the control added last takes the topmost place, so adding
        /// the label after the text box puts it above the box.
        /// </summary>
        public DialogSaveAsTemplate()
        {
            Label label = new Label();
            label.Text = cydeNex.Language.GetString("STR_NAME");
            label.Dock = DockStyle.Top;
            txtName.Dock = DockStyle.Top;
            Controls.Add(txtName);
            Controls.Add(label);
        }

        public string TemplateName
        {
            // Trimming turns " a " into "a" and makes an all-space entry count as empty.
            get { return txtName.Text.Trim(); }
        }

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
                if (m_WorkspaceDialog == null)
                    return;
                m_WorkspaceDialog.Title = cydeNex.Language.GetString("STR_SAVEASTEMPLATE_LAYOUT");
                // Each non-null assignment adds another handler. The check runs only for OK, so
                // other buttons close the dialog whatever the text is; for "a/b" the '/' is among
                // the invalid file name characters, so OK is refused.
                m_WorkspaceDialog.WorkspaceDialogClosing += delegate(object sender, WorkspaceDialogEventArgs e)
                {
                    if (e.Button == WorkspaceDialogButtons.OK)
                        e.Cancel = TemplateName.Length == 0 || TemplateName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0;
                };
            }
        }

        public Size DialogSize
        {
            get { return new Size(360, 100); }
        }
    }
}
