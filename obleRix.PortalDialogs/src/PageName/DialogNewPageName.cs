/*
 * Lets the user enter a name for a new page. The name is prefilled by the naming service from the
 * current portal's pages and checked when focus leaves the text box. The check rejects, in order,
 * an empty name, a name for which the "IsContainsInvalidChars" command returns true, and a name
 * the naming service finds among the existing pages. Each rejection shows a message and cancels
 * the focus change. PageName reads and writes the text box directly. Attaching a host through
 * WorkspaceDialog sets its title and description.
 */
using PortalBuilder.IDE;
using PortalBuilder.IDEServices;
using PortalBuilder.Base;

namespace PortalBuilder.PortalDialogs.PageName
{
    /// <summary>
    /// Dialog for New page's name 
    /// </summary>
    public partial class DialogNewPageName : System.Windows.Forms.UserControl, INewPageNameDialog
    {

        /// <summary>
        /// Constructor
        /// </summary>
        public DialogNewPageName()
        {
            InitializeComponent();
            // txtName_Validating repeats this lookup, so the suggested name and the duplicate
            // check both work from the same page collection.
            INamingService namingSvc = (INamingService)oXIDEServices.Services.GetService(typeof(INamingService));
            txtName.Text = namingSvc.GetName(oXPortalManager.Manager.Portal.PageControlModel.Pages);
            // Validating runs when focus leaves the box; setting e.Cancel keeps focus in it until
            // the name is accepted.
            txtName.Validating += new System.ComponentModel.CancelEventHandler(txtName_Validating);
        }

        ~DialogNewPageName()
        {
        }

        private void txtName_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Each failed check returns right after its message, so one validation shows at most
            // one message. Only the exact empty string fails here, so a name of spaces passes this
            // step.
            if (txtName.Text == "")
            {
                System.Windows.Forms.MessageBox.Show(cydeNex.Language.GetString("STR_PAGE_NAME_EMPTY"), cydeNex.Language.GetString("STR_NEW_PAGE"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                e.Cancel = true;
                return;
            }
            // The command's return object is cast to bool; true rejects the name.
            if ((bool)tellaRio.Factory.ExecudeCommand("IsContainsInvalidChars", txtName.Text))
            {
                System.Windows.Forms.MessageBox.Show(cydeNex.Language.GetString("STR_PAGENAME_INVALID_CHARS") + ": " + txtName.Text);
                e.Cancel = true;
                return;
            }
            INamingService namingSvc = (INamingService)oXIDEServices.Services.GetService(typeof(INamingService));
            // The check runs against the page collection as it is at validation time, not as it
            // was when the name was suggested.
            if (namingSvc.NameExsist(oXPortalManager.Manager.Portal.PageControlModel.Pages, txtName.Text))
            {
                System.Windows.Forms.MessageBox.Show(cydeNex.Language.GetString("STR_PAGE_NAME_EXISTS"), cydeNex.Language.GetString("STR_NEW_PAGE"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                e.Cancel = true;
                return;
            }
        }

        #region INewPageName Members

        /// <summary>
        /// Get or set page name.
        /// </summary>
        public string PageName
        {
            get
            {
                return txtName.Text;
            }
            set
            {
                // Setting the text here does not trigger validation; only a focus change does.
                txtName.Text = value;
            }
        }
        #endregion

        #region IDialogContent Members

        /// <summary>
        /// Get user control 
        /// </summary>
        public System.Windows.Forms.Control Control
        {
            get
            {
                return this;
            }
        }

        private IWorkspaceDialog m_WorkspaceDialog = null;

        /// <summary>
        /// Workspace dialog for button handling
        /// </summary>
        public IWorkspaceDialog WorkspaceDialog
        {
            get
            {
                return m_WorkspaceDialog;
            }
            set
            {
                // Detaching from the old host first keeps a single subscription to the closing
                // event.
                if (m_WorkspaceDialog != null)
                    m_WorkspaceDialog.WorkspaceDialogClosing -= new WorkspaceDialogEventHandler(m_WorkspaceDialog_WorkspaceDialogClosing);
                m_WorkspaceDialog = value;
                if (m_WorkspaceDialog != null)
                    m_WorkspaceDialog.WorkspaceDialogClosing += new WorkspaceDialogEventHandler(m_WorkspaceDialog_WorkspaceDialogClosing);
                OnWorkspaceDialogChanged();
            }
        }

        /// <summary>
        /// Get suggested dialog size.
        /// </summary>
        public System.Drawing.Size DialogSize
        {
            get
            {
                // A fixed suggestion of 300 x 40, smaller than the designer size of 441 x 46.
                return new System.Drawing.Size(300, 40);
            }
        }

        private void OnWorkspaceDialogChanged()
        {
            // OK is not disabled here, so bad names are held back only by the Validating checks.
            if (m_WorkspaceDialog != null)
            {
                m_WorkspaceDialog.Title = cydeNex.Language.GetString("STR_PAGE");
                m_WorkspaceDialog.Description = cydeNex.Language.GetString("STR_PAGE_NAME"); 
            }
        }

        private void m_WorkspaceDialog_WorkspaceDialogClosing(object sender, WorkspaceDialogEventArgs e)
        {
        }

        #endregion
    }
}
