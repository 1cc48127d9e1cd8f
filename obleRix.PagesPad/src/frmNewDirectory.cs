/*
 * Collects a folder name inside a workspace dialog. Setting WorkspaceDialog hooks that dialog's
 * closing event and copies this control's text into the dialog title and description. When the
 * dialog closes with OK while the name is empty, the close is cancelled and an error message is
 * shown; callers then read DirectoryName.
 */
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using PortalBuilder.IDE;
using PortalBuilder.IDEControls;

namespace PortalBuilder.PagesPad
{
    public partial class frmNewDirectory : UserControl, IDialogContent
    {
        private IWorkspaceDialog m_WorkspaceDialog = null;

        public frmNewDirectory()
        {
            InitializeComponent();
            Text = cydeNex.Language.GetString("STR_PAGES");
        }

        public System.Windows.Forms.Control Control
        {
            get { return this; }
        }

        public IWorkspaceDialog WorkspaceDialog
        {
            get
            {
                return m_WorkspaceDialog;
            }
            set
            {
                // The handler moves from the previous dialog to the new one, so only the current
                // dialog's closing is validated; a null value only detaches it.
                if (m_WorkspaceDialog != null)
                    m_WorkspaceDialog.WorkspaceDialogClosing -= m_WorkspaceDialog_WorkspaceDialogClosing;

                m_WorkspaceDialog = value;

                if (m_WorkspaceDialog != null)
                    m_WorkspaceDialog.WorkspaceDialogClosing += m_WorkspaceDialog_WorkspaceDialogClosing;

                OnWorkspaceDialogChanged();
            }
        }

        private void OnWorkspaceDialogChanged()
        {
            if (m_WorkspaceDialog != null)
            {
                m_WorkspaceDialog.Title = this.Text;
                m_WorkspaceDialog.Description = this.Text;
            }
        }

        /// <summary>
        /// If Cancel is already set, another handler has refused the close and no check is done.
        /// Only OK is validated, so other buttons close freely; a name made of spaces passes,
        /// because only an empty string is refused.
        /// </summary>
        private void m_WorkspaceDialog_WorkspaceDialogClosing(object sender, WorkspaceDialogEventArgs e)
        {
            // test if its not just a cancel request from another dialog
            if (e.Cancel)
                return;
                
            // It's a close request from our dialog
            if (e.Button == WorkspaceDialogButtons.OK)
            {
                // test for inputvalidation
                if (txtName.Text == string.Empty)
                {
                    MessageBox.Show(cydeNex.Language.GetString("STR_DIR_NAME_EMPTY"), cydeNex.Language.GetString("STR_PORTAL_BUILDER"), MessageBoxButtons.OK, MessageBoxIcon.Error);

                    // test failed
                    e.Cancel = true;
                    return;
                }

                // Close is allowed
            }
        }

        #region IDialogContent Members

        public Size DialogSize
        {
            // Fixed size reported to the hosting dialog.
            get { return new Size(276,67); }
        }

        #endregion

        public string DirectoryName
        {
            get{ return txtName.Text;}
        }
    }
}
