/*
 * Shows every user account from the portal manager in a details list view and lets the hosting
 * workspace dialog hand back the accounts the user picked. The constructor localizes the column
 * headers, fills the list once, and hooks selection changes so the OK button is enabled only while
 * at least one row is selected. Assigning WorkspaceDialog moves the closing handler from the old
 * dialog to the new one, sets the title and description, and disables OK. When the dialog closes
 * with OK, the accounts behind the selected rows are copied into the collection that
 * SelectedAccounts returns.
 */
using System;
using System.Text;
using System.Windows.Forms;

using PortalBuilder.Model;
using PortalBuilder.IDE;

namespace PortalBuilder.PortalDialogs.AccountList
{
    public partial class DialogUserAccount : UserControl, IUserAccountListDialog
    {
        /// <summary>
        /// Shared by the closing handler and SelectedAccounts; it is cleared and rebuilt on each OK
        /// close, so it holds only the last confirmed selection.
        /// </summary>
        IUserAccountCollection m_UserCollection = new UserAccountCollection();
        private IWorkspaceDialog m_WorkspaceDialog = null;

        public DialogUserAccount()
        {
            InitializeComponent();
            colName.Text = IDE.cydeNex.Language.GetString("STR_NAME");
            colDescription.Text = IDE.cydeNex.Language.GetString("STR_DESCRIPTION");
            colFullName.Text = IDE.cydeNex.Language.GetString("STR_FullName");

            FillUsers();

            lstUsers.SelectedIndexChanged += new EventHandler(lstUsers_SelectedIndexChanged);
        }

        private void lstUsers_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (WorkspaceDialog != null)
                WorkspaceDialog.EnableButton(WorkspaceDialogButtons.OK, lstUsers.SelectedItems.Count > 0);
        }


        #region IDialogContent Members

        public Control Control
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
                // Unhook the previous dialog first so reassigning neither leaves the old dialog
                // calling into this control nor subscribes the handler twice.
                if (m_WorkspaceDialog != null)
                    m_WorkspaceDialog.WorkspaceDialogClosing -= new WorkspaceDialogEventHandler(m_WorkspaceDialog_WorkspaceDialogClosing);
                m_WorkspaceDialog = value;
                if (m_WorkspaceDialog != null)
                    m_WorkspaceDialog.WorkspaceDialogClosing += new WorkspaceDialogEventHandler(m_WorkspaceDialog_WorkspaceDialogClosing);
                OnWorkspaceDialogChanged();
            }
        }

        public System.Drawing.Size DialogSize
        {
            get { return new System.Drawing.Size(300, 300); }
        }

        private void OnWorkspaceDialogChanged()
        {
            if (m_WorkspaceDialog != null)
            {
                m_WorkspaceDialog.Title = IDE.cydeNex.Language.GetString("STR_USERS");
                m_WorkspaceDialog.Description = IDE.cydeNex.Language.GetString("STR_SELECT_USERS");
                WorkspaceDialog.EnableButton(WorkspaceDialogButtons.OK, false);
            }
        }

        #endregion

        private void FillUsers()
        {
            foreach(IUserAccount account in oXPortalManager.Manager.GetUserAccounts())
            {
                ListViewItem item = new ListViewItem();
                item.Text = account.Name;
                item.SubItems.Add(account.FullName);
                item.SubItems.Add(account.Description);
                // The account object rides in Tag so the closing handler can cast it back directly
                // instead of looking it up by name.
                item.Tag = account;

                lstUsers.Items.Add(item);
            }
        }

        private void m_WorkspaceDialog_WorkspaceDialogClosing(object sender, WorkspaceDialogEventArgs e)
        {
            // A cancelled close or any button other than OK leaves the collection from the
            // previous confirmed close untouched.
            if (e.Cancel || e.Button != WorkspaceDialogButtons.OK)
                return;

            m_UserCollection.Clear();
            if (lstUsers.SelectedItems != null && lstUsers.SelectedItems.Count > 0)
            {
                IUserAccount account;
                foreach (ListViewItem item in lstUsers.SelectedItems)
                {
                    account = (IUserAccount)item.Tag;
                    m_UserCollection.Add(account);
                }
            }
            // Pressing OK with no rows selected leaves Count at 0, so the close is cancelled and
            // the dialog stays open.
            e.Cancel = (m_UserCollection.Count == 0);
        }

        #region IUserAccountListDialog Members

        public IUserAccountCollection SelectedAccounts
        {
            get { return m_UserCollection; }
        }

        #endregion
    }
}
