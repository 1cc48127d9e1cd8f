/*
 * Builds a two-column form for one user account and fills its role list from the portal manager's
 * roles. The account and its checked roles are loaded and read back through two properties.
 * Checking and saving happen only when the hosting workspace dialog raises its closing event,
 * which is hooked when WorkspaceDialog is set. The closing handler does not touch roles; they are
 * read through AccountRoles.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using PortalBuilder.IDE;
using PortalBuilder.Model;

namespace PortalBuilder.PortalDialogs.UserAccount
{
    /// <summary>
    /// New or edit one user account: its name, full name, description, e-mail, password, whether
    /// it is active, and the roles it is in. OK writes the fields into Account (a new account gets
    /// the highest UserID + 1) and is refused while the name is empty or used by another account.
    /// </summary>
    public class UserAccountDialog : UserControl, IUserAccountDialog
    {
        /// <summary>
        /// Stays null for a new account until an accepted OK creates one in the closing handler.
        /// </summary>
        private IUserAccount m_Account = null;
        /// <summary>
        /// Kept so that the closing handler can be unhooked when another host is set.
        /// </summary>
        private IWorkspaceDialog m_WorkspaceDialog = null;
        internal TextBox txtName = new TextBox();
        internal TextBox txtFullName = new TextBox();
        internal TextBox txtDescription = new TextBox();
        internal TextBox txtEmail = new TextBox();
        internal TextBox txtPassword = new TextBox();
        internal CheckBox chkActive = new CheckBox();
        /// <summary>
        /// Holds RoleItem wrappers, so each row shows a role name but keeps the IRole for
        /// AccountRoles.
        /// </summary>
        internal CheckedListBox lstRoles = new CheckedListBox();

        public UserAccountDialog()
        {
            // Column 0 is a fixed 110-pixel label column and column 1 takes the rest, so each
            // AddRow call fills one row.
            TableLayoutPanel table = new TableLayoutPanel();
            table.Dock = DockStyle.Fill;
            table.ColumnCount = 2;
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            txtPassword.PasswordChar = '*';
            // A new account is active by default; the Account setter overwrites this.
            chkActive.Checked = true;
            AddRow(table, "STR_NAME", txtName);
            AddRow(table, "STR_FullName", txtFullName);
            AddRow(table, "STR_DESCRIPTION", txtDescription);
            AddRow(table, "STR_EMAIL", txtEmail);
            AddRow(table, "STR_PASSWORD", txtPassword);
            AddRow(table, "STR_ACTIVE", chkActive);
            lstRoles.CheckOnClick = true;
            lstRoles.Height = 120;
            AddRow(table, "STR_ROLES", lstRoles);
            // Each role gets one unchecked row; AccountRoles later matches rows to roles by ID.
            foreach (IRole role in oXPortalManager.Manager.GetRoles())
                lstRoles.Items.Add(new RoleItem(role));
            Controls.Add(table);
        }

        /// <summary>
        /// The label is added before the control, and that order puts the label in the first
        /// column.
        /// </summary>
        private void AddRow(TableLayoutPanel table, string stringID, Control control)
        {
            Label label = new Label();
            label.Text = cydeNex.Language.GetString(stringID);
            label.AutoSize = true;
            control.Dock = DockStyle.Fill;
            table.Controls.Add(label);
            table.Controls.Add(control);
        }

        #region IUserAccountDialog Members

        public IUserAccount Account
        {
            get { return m_Account; }
            set
            {
                // Setting null only clears the reference: the fields keep their earlier text, and
                // OK then creates a new account.
                m_Account = value;
                if (m_Account == null)
                    return;
                txtName.Text = m_Account.Name;
                txtFullName.Text = m_Account.FullName;
                txtDescription.Text = m_Account.Description;
                txtEmail.Text = m_Account.Email;
                txtPassword.Text = m_Account.Password;
                chkActive.Checked = m_Account.Active;
            }
        }

        public IRoleCollection AccountRoles
        {
            get
            {
                // A new collection is built from the checked rows on every read, so changing it
                // does not change the list.
                IRoleCollection roles = new RoleCollection();
                foreach (RoleItem item in lstRoles.CheckedItems)
                    roles.Add(item.Role);
                return roles;
            }
            set
            {
                // A row is checked when any role in value has the same ID, so matching is by ID,
                // not by reference; a null value unchecks every row.
                for (int i = 0; i < lstRoles.Items.Count; i++)
                {
                    bool isIn = false;
                    if (value != null)
                        foreach (IRole role in value)
                            isIn |= role.ID == ((RoleItem)lstRoles.Items[i]).Role.ID;
                    lstRoles.SetItemChecked(i, isIn);
                }
            }
        }

        #endregion

        #region IDialogContent Members

        public Control Control
        {
            get { return this; }
        }

        public IWorkspaceDialog WorkspaceDialog
        {
            get { return m_WorkspaceDialog; }
            set
            {
                // The old host is unhooked first, so closing that dialog no longer runs this
                // handler.
                if (m_WorkspaceDialog != null)
                    m_WorkspaceDialog.WorkspaceDialogClosing -= new WorkspaceDialogEventHandler(m_WorkspaceDialog_WorkspaceDialogClosing);
                m_WorkspaceDialog = value;
                if (m_WorkspaceDialog != null)
                {
                    m_WorkspaceDialog.WorkspaceDialogClosing += new WorkspaceDialogEventHandler(m_WorkspaceDialog_WorkspaceDialogClosing);
                    m_WorkspaceDialog.Title = cydeNex.Language.GetString("STR_USER_ACCOUNT");
                    m_WorkspaceDialog.Description = cydeNex.Language.GetString("STR_USER_ACCOUNT_DESCRIPTION");
                }
            }
        }

        public Size DialogSize
        {
            get { return new Size(400, 340); }
        }

        #endregion

        private void m_WorkspaceDialog_WorkspaceDialogClosing(object sender, WorkspaceDialogEventArgs e)
        {
            // Only an OK close that is not already cancelled checks and saves; any other button
            // leaves the account untouched.
            if (e.Cancel || e.Button != WorkspaceDialogButtons.OK)
                return;
            string name = txtName.Text.Trim();
            // Tracks the highest UserID that parses as an int. IDs "3", "7" and "x" give 7, so a
            // new account gets "8"; with none parsed it gets "1".
            int maxID = 0;
            foreach (IUserAccount account in oXPortalManager.Manager.GetUserAccounts())
            {
                int id;
                if (int.TryParse(account.UserID, out id) && id > maxID)
                    maxID = id;
                // A name used by another account, or by any account when creating one, blanks name
                // so that the check below refuses it. An edited account keeping its own name
                // passes because its UserID matches.
                if (account.Name == name && (m_Account == null || account.UserID != m_Account.UserID))
                    name = "";
            }
            // A blank or whitespace-only name also ends up here, because it was trimmed; e.Cancel
            // keeps the dialog open.
            if (name.Length == 0)
            {
                MessageBox.Show(cydeNex.Language.GetString("STR_INVALID_NAME"));
                e.Cancel = true;
                return;
            }
            if (m_Account == null)
            {
                // The new account exists only in m_Account and is read back through Account.
                m_Account = new PortalBuilder.Model.UserAccount();
                m_Account.UserID = (maxID + 1).ToString();
            }
            // The name is stored trimmed; the other fields are stored as typed.
            m_Account.Name = name;
            m_Account.FullName = txtFullName.Text;
            m_Account.Description = txtDescription.Text;
            m_Account.Email = txtEmail.Text;
            m_Account.Password = txtPassword.Text;
            m_Account.Active = chkActive.Checked;
        }

        /// <summary>
        /// Lets the CheckedListBox show a role's Name through ToString.
        /// </summary>
        private class RoleItem
        {
            public IRole Role;
            public RoleItem(IRole role) { Role = role; }
            public override string ToString() { return Role.Name; }
        }
    }
}
