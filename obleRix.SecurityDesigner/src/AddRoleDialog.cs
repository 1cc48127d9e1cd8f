/*
 * A user control that edits one role's name, description, active flag, members and permissions
 * inside a workspace dialog. Either constructor fills the controls; the edit constructor also
 * loads rows from the "tblUserRole" and "tblRolePremision" data groups, which it gets from the
 * portal model manager service. The add and remove buttons write rows into those data groups at
 * once, while the typed name, description and active flag are copied into the role only when the
 * host dialog raises its closing event. That closing handler can cancel the close if the name is
 * already taken. Each helper fetches its data group again and rethrows the service's exception
 * when the fetch fails.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using PortalBuilder.PortalServices;
using PortalBuilder.Model;
using PortalBuilder.Base;
using PortalBuilder.IDE;

namespace PortalBuilder.SecurityDesigner
{
    using static PortalBuilder.IDE.cydeNex;
    public partial class AddRoleDialog : UserControl, IDialogContent
    {
        /// <summary>
        /// True only when the control was built from an existing role; the closing handler uses it
        /// to decide whether the duplicate-name check can be skipped.
        /// </summary>
        bool m_bEditing = false;
        /// <summary>
        /// The role being built or edited, read by every helper through its ID and returned to
        /// callers through the Role property.
        /// </summary>
        IRole m_Role = null;
        /// <summary>
        /// The role's name when editing began, compared with the typed name on close.
        /// </summary>
        string m_OriginalName = null;
        /// <summary>
        /// The host dialog whose closing event this control handles; it is assigned through the
        /// WorkspaceDialog property.
        /// </summary>
        IWorkspaceDialog m_WorkspaceDialog = null;

        /// <summary>
        /// Builds a control for a new role: the role gets the given ID, and nothing is loaded from
        /// the data groups, so both lists start empty and the closing handler always checks for a
        /// duplicate name.
        /// </summary>
        public AddRoleDialog(int RoleID)
        {
            InitializeComponent();

            this.Text = Language.GetString("STR_NEW_ROLE");
            chkRoleIsActive.Text = Language.GetString("STR_ACTIVE_ROLE");
            tabRole.Text = Language.GetString("STR_ROLE");
            tabMembers.Text = Language.GetString("STR_MEMBERS");
            clmMName.Text = Language.GetString("STR_NAME");
            clmMDescription.Text = Language.GetString("STR_DESCRIPTION");
            tabPermissions.Text = Language.GetString("STR_PERMISSIONS");
            clmPName.Text = clmMName.Text;
            clmPDescription.Text = clmMDescription.Text;
            
            // The ID set here becomes the RoleID that AddUser and AddPermission write into new
            // rows, so members and permissions added before saving are already keyed to this role.
            m_Role = new Role();
            m_Role.ID = RoleID;
        }
        
        /// <summary>
        /// Builds a control for an existing role: it copies the role's fields into the controls,
        /// loads the current members and permissions, and locks the name box for a default role.
        /// </summary>
        public AddRoleDialog(IRole role)
        {
            InitializeComponent();

            this.Text = Language.GetString("STR_ROLE");
            chkRoleIsActive.Text = Language.GetString("STR_ACTIVE_ROLE");
            tabRole.Text = Language.GetString("STR_ROLE");
            tabMembers.Text = Language.GetString("STR_MEMBERS");
            clmMName.Text = Language.GetString("STR_NAME");
            clmMDescription.Text = Language.GetString("STR_DESCRIPTION");
            tabPermissions.Text = Language.GetString("STR_PERMISSIONS");
            clmPName.Text = clmMName.Text;
            clmPDescription.Text = clmMDescription.Text;
           

            m_Role = role;
            m_bEditing = true;
            // Kept so that closing with the same name skips the duplicate check, which would
            // otherwise find this role's own row in tblRole.
            m_OriginalName = m_Role.Name;
            txtName.Text = m_Role.Name;
            txtDescription.Text = m_Role.Description;
            chkRoleIsActive.Checked = m_Role.Active;
            FillMembers();
            FillPermissions();

            // A default role's name cannot be changed here. Its members list also keeps default
            // accounts from being removed; see lstMembers_SelectedIndexChanged.
            if (RoleDefault.IsDefault(m_Role.Name))
            {
                txtName.Enabled = false;
            }
            else
            {
                txtName.Enabled = true;
            }
        }

        private void btnCreate_Click(object sender, EventArgs e)
        {
        }

        private void txtName_TextChanged(object sender, EventArgs e)
        {

        }

        #region Members
        /// <summary>
        /// Shows the account picker in a workspace dialog. On OK, it links each selected account
        /// that is not yet in the role and lists it. The picker is disposed whatever the result.
        /// </summary>
        private void btnAddMember_Click(object sender, EventArgs e)
        {
            // The picker is created by the factory from the interface's type name, and the cast
            // gives its selection as IUserAccount objects.
            IUserAccountListDialog dlg = Base.Factory.oXFactory<IDialogContent, IDEDialogBuilder>.Factory.Create(typeof(IUserAccountListDialog).Name) as IUserAccountListDialog;
            IWorkspaceDialog wdlg = IDE.oXWorkSpace.WorkSpace.CreateDialog(dlg);

            if (wdlg.ShowWorkspaceDialog() == DialogResult.OK)
            {
                foreach (IUserAccount acc in dlg.SelectedAccounts)
                {
                    // Accounts already linked to this role are skipped, so choosing the same user
                    // twice adds one tblUserRole row and one list item.
                    if (UserExistsInTheRole(acc.UserID))
                        continue;

                    AddUser(acc);

                    ListViewItem item = new ListViewItem();

                    item.Text = acc.Name;
                    item.SubItems.Add(acc.Description);
                    // The account is kept in Tag so that btnRemoveMember_Click can read its UserID
                    // later.
                    item.Tag = acc;
                    lstMembers.Items.Add(item);
                }
            }

            dlg.Dispose();
            dlg = null;
        }

        /// <summary>
        /// Only the first selected item is removed, even when several rows are selected. Its
        /// tblUserRole row is deleted first, and then the list item.
        /// </summary>
        private void btnRemoveMember_Click(object sender, EventArgs e)
        {
            if (lstMembers.SelectedItems != null &&
                lstMembers.SelectedItems.Count>0)
            {
                ListViewItem item = lstMembers.SelectedItems[0];
                
                IUserAccount acc = (IUserAccount)item.Tag;

                RemoveMemberFromRole(acc.UserID);
                lstMembers.Items.Remove(item);
            }
        }

        /// <summary>
        /// Turns the remove button on only while something is selected. For a default role it turns
        /// the button off again when the selected account is a default account, so that pairing
        /// cannot be broken from here.
        /// </summary>
        private void lstMembers_SelectedIndexChanged(object sender, EventArgs e)
        {
            string name;
            if (lstMembers.SelectedItems != null && 
                lstMembers.SelectedItems.Count>0)
            {
                btnRemoveMember.Enabled = true;

                if (RoleDefault.IsDefault(m_Role.Name))
                {
                    name = lstMembers.SelectedItems[0].Text;
                    this.btnRemoveMember.Enabled = !UserAccountDefault.IsDefault(name);
                }
            }
            else
                btnRemoveMember.Enabled = false;
        }

        private void lstMembers_Leave(object sender, EventArgs e)
        {

        }
        #endregion
        #region Permissions
        private void lstPermissions_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void lstPermissions_Leave(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the permissions picker modally. For each chosen permission not yet linked to this
        /// role, it adds a list item and a tblRolePremision row. The picker is disposed whatever
        /// the result.
        /// </summary>
        private void btnAddPermission_Click(object sender, EventArgs e)
        {
            frmPermissionsList dlg = new frmPermissionsList();

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                foreach (IPermission per in dlg.PermissionCollection)
                {
                    // The ID is passed as a string because PermissionExists compares the stored
                    // PremisionID by its string form; permission 7 is checked as "7".
                    if (PermissionExists(per.PermissionID.ToString()))
                        continue;

                    ListViewItem item = new ListViewItem();
                    item.Text = per.Name;
                    item.SubItems.Add(per.Description);
                    item.Tag = per;
                    lstPermissions.Items.Add(item);

                    AddPermission(per);
                }
            }

            dlg.Dispose();
            dlg = null;
        }

        private void btnRemovePermission_Click(object sender, EventArgs e)
        {
        }
        #endregion

        /// <summary>
        /// Returns the role object this control edits. After a close that was not cancelled, it
        /// holds the typed name, description and active flag.
        /// </summary>
        public IRole Role
        {
            get
            {
                return m_Role;
            }
        }

        #region Helpers
        /// <summary>
        /// Scans every tblRole row and returns true at the first Name that equals the given name
        /// exactly, using case-sensitive string equality. If the service call fails, it throws the
        /// service's exception rather than returning false.
        /// </summary>
        bool RoleExists(string Name)
        {
            //Get the PortalModelManager service
            IPortalModelManagerService svcMgr = oXPortalServices.Services.GetService(typeof(IPortalModelManagerService)) as IPortalModelManagerService;

            IDataGroup dg = null;

            ServiceReturn<IDataGroup> ret = svcMgr.GetDataGroup("tblRole");
            if (ret.Sucess)
            {
                dg = ret.Object;

                foreach (IDGRow row in dg.Rows)
                {
                    IDGRowItem item = row.Item("Name");
                    
                    if (((string)item.Value) == Name)
                        return true;
                }
            }
            else
                throw ret.Exception;

            return false;
        }

        /// <summary>
        /// Appends a tblRolePremision row that links the permission to this role, with Allowed set
        /// to true. It does not check for an existing link; btnAddPermission_Click does that first
        /// through PermissionExists.
        /// </summary>
        void AddPermission(IPermission permission)
        {
            //Get the PortalModelManager service
            IPortalModelManagerService svcMgr = oXPortalServices.Services.GetService(typeof(IPortalModelManagerService)) as IPortalModelManagerService;

            IDataGroup dg = null;

            ServiceReturn<IDataGroup> ret = svcMgr.GetDataGroup("tblRolePremision");
            if (ret.Sucess)
            {
                dg = ret.Object;

                IDGRow row = dg.NewRow();

                IDGRowItem item = row.Item("PremisionID");
                item.Value = permission.PermissionID;

                item = row.Item("RoleID");
                item.Value = m_Role.ID;

                item = row.Item("Allowed");
                item.Value = true;

                dg.Rows.Add(row);
            }
            else
                throw ret.Exception;
        }

        /// <summary>
        /// Returns true when some tblRolePremision row has this role's ID and a PremisionID whose
        /// string form equals PermID. The RoleID value is cast straight to int.
        /// </summary>
        bool PermissionExists(string PermID)
        {
            //Get the PortalModelManager service
            IPortalModelManagerService svcMgr = oXPortalServices.Services.GetService(typeof(IPortalModelManagerService)) as IPortalModelManagerService;

            IDataGroup dg = null;

            ServiceReturn<IDataGroup> ret = svcMgr.GetDataGroup("tblRolePremision");
            if (ret.Sucess)
            {
                dg = ret.Object;

                foreach (IDGRow row in dg.Rows)
                {
                    IDGRowItem item = row.Item("PremisionID");
                    IDGRowItem item2 = row.Item("RoleID");

                    if (item.Value.ToString() == PermID && m_Role.ID == (int)item2.Value)
                        return true;
                }
            }
            else
                throw ret.Exception;
            return false;
        }

        /// <summary>
        /// Clears the members list, then lists the account for each tblUserRole row that carries
        /// this role's ID. A row whose UserID matches no account is skipped, and each matching row
        /// leads to a full scan of tblUserAccount through GetUser.
        /// </summary>
        void FillMembers()
        {
            lstMembers.Items.Clear();

            //Get the PortalModelManager service
            IPortalModelManagerService svcMgr = oXPortalServices.Services.GetService(typeof(IPortalModelManagerService)) as IPortalModelManagerService;

            IDataGroup dg = null;

            ServiceReturn<IDataGroup> ret = svcMgr.GetDataGroup("tblUserRole");
            if (ret.Sucess)
            {
                dg = ret.Object;

                foreach (IDGRow row in dg.Rows)
                {
                    IDGRowItem item = row.Item("RoleID");

                    if ((int)item.Value == m_Role.ID)
                    {
                        IDGRowItem item2 = row.Item("UserID");
                        IUserAccount acc = GetUser(item2.Value.ToString());

                        if (acc != null)
                        {
                            ListViewItem litem = new ListViewItem();
                            litem.Text = acc.Name;
                            litem.SubItems.Add(acc.Description);
                            litem.Tag = acc;

                            lstMembers.Items.Add(litem);                      
                        }
                    }
                }
            }
            else
                throw ret.Exception;
        }

        /// <summary>
        /// Finds the first tblUserAccount row whose UserID, as a string, equals the argument, and
        /// builds a new UserAccount from its columns. It returns null when no row matches.
        /// </summary>
        IUserAccount GetUser(string UserID)
        {

            IUserAccount acc = null;
            //Get the PortalModelManager service
            IPortalModelManagerService svcMgr = oXPortalServices.Services.GetService(typeof(IPortalModelManagerService)) as IPortalModelManagerService;

            IDataGroup dg = null;

            ServiceReturn<IDataGroup> ret = svcMgr.GetDataGroup("tblUserAccount");
            if (ret.Sucess)
            {
                dg = ret.Object;

                foreach (IDGRow row in dg.Rows)
                {
                    IDGRowItem item = row.Item("UserID");

                    if(item.Value.ToString() == UserID)
                    {
                        IDGRowItem item2 = row.Item("Name");
                        IDGRowItem item3 = row.Item("Description");
                        IDGRowItem item4 = row.Item("Enabled");
                        IDGRowItem item5 = row.Item("Password");

                        acc = new UserAccount();
                        acc.UserID = item.Value.ToString();
                        acc.Name = item2.Value.ToString();
                        acc.Description = item3.Value.ToString();
                        // Enabled is read through its string form, so stored values such as "True"
                        // or "False" parse to the matching bool.
                        acc.Active = Convert.ToBoolean(item4.Value.ToString());
                        acc.Password = item5.Value.ToString();

                        break;
                    }
                }
            }
            else
                throw ret.Exception;

            return acc;
        }

        /// <summary>
        /// Lists the permission for each tblRolePremision row with this role's ID, looking each one
        /// up in tblPermission. Rows that point to no permission are left out.
        /// </summary>
        void FillPermissions()
        {
            //Get the PortalModelManager service
            IPortalModelManagerService svcMgr = oXPortalServices.Services.GetService(typeof(IPortalModelManagerService)) as IPortalModelManagerService;

            IDataGroup dg = null;

            ServiceReturn<IDataGroup> ret = svcMgr.GetDataGroup("tblRolePremision");
            if (ret.Sucess)
            {
                dg = ret.Object;

                foreach (IDGRow row in dg.Rows)
                {
                    IDGRowItem item = row.Item("RoleID");

                    if ((int)item.Value == m_Role.ID)
                    {
                        IDGRowItem item2 = row.Item("PremisionID");
                        IPermission perm = GetPermission(item2.Value.ToString());

                        if (perm != null)
                        {
                            ListViewItem litem = new ListViewItem();
                            litem.Text = perm.Name;
                            litem.SubItems.Add(perm.Description);
                            litem.Tag = perm;
                            lstPermissions.Items.Add(litem);
                        }
                    }
                }
            }
            else
                throw ret.Exception;

        }

        /// <summary>
        /// Finds the first tblPermission row whose ID, as a string, equals the argument, and
        /// returns a new Permission built from its Name, Description and ID. The ID is parsed back
        /// to an int. It returns null when nothing matches.
        /// </summary>
        IPermission GetPermission(string PermissionID)
        {
        
        IPermission perm = null;
            //Get the PortalModelManager service
            IPortalModelManagerService svcMgr = oXPortalServices.Services.GetService(typeof(IPortalModelManagerService)) as IPortalModelManagerService;

            IDataGroup dg = null;

            ServiceReturn<IDataGroup> ret = svcMgr.GetDataGroup("tblPermission");
            if (ret.Sucess)
            {
                dg = ret.Object;

                foreach (IDGRow row in dg.Rows)
                {
                    IDGRowItem item = row.Item("ID");

                    if(item.Value.ToString() == PermissionID)
                    {
                        IDGRowItem item2 = row.Item("Name");
                        IDGRowItem item3 = row.Item("Description");

                        perm = new Permission();
                        perm.Name = item2.Value.ToString();
                        perm.Description = item3.Value.ToString();
                        perm.PermissionID = Convert.ToInt32(item.Value.ToString());
                        break;
                    }
                }
            }
            else
                throw ret.Exception;

            return perm;
            
        }

        /// <summary>
        /// Returns true when tblUserRole already links the user to this role. Both conditions must
        /// hold, so membership of the same user in other roles does not count.
        /// </summary>
        bool UserExistsInTheRole(string UserID)
        {
            //Get the PortalModelManager service
            IPortalModelManagerService svcMgr = oXPortalServices.Services.GetService(typeof(IPortalModelManagerService)) as IPortalModelManagerService;

            IDataGroup dg = null;

            ServiceReturn<IDataGroup> ret = svcMgr.GetDataGroup("tblUserRole");
            if (ret.Sucess)
            {
                dg = ret.Object;

                foreach (IDGRow row in dg.Rows)
                {
                    IDGRowItem item = row.Item("UserID");
                    IDGRowItem item2 = row.Item("RoleID");

                    if(item.Value.ToString() == UserID && (int)(item2.Value) == m_Role.ID)
                        return true;
                }
            }
            else
                throw ret.Exception;
            return false;
        }

        /// <summary>
        /// Appends a tblUserRole row that links the user to this role. It does no duplicate check
        /// of its own; btnAddMember_Click calls UserExistsInTheRole first.
        /// </summary>
        void AddUser(IUserAccount user)
        {
            //Get the PortalModelManager service
            IPortalModelManagerService svcMgr = oXPortalServices.Services.GetService(typeof(IPortalModelManagerService)) as IPortalModelManagerService;

            IDataGroup dg = null;

            ServiceReturn<IDataGroup> ret = svcMgr.GetDataGroup("tblUserRole");
            if (ret.Sucess)
            {
                dg = ret.Object;

                IDGRow row = dg.NewRow();

                IDGRowItem item = row.Item("UserID");
                item.Value = user.UserID;

                item = row.Item("RoleID");
                item.Value = m_Role.ID;

                dg.Rows.Add(row);
            }
            else
                throw ret.Exception;
        }

        /// <summary>
        /// Deletes the first tblUserRole row that links the user to this role. It leaves the loop
        /// right after the removal, so the loop does not keep enumerating the collection it has
        /// just changed.
        /// </summary>
        void RemoveMemberFromRole(string UserID)
        {
            //Get the PortalModelManager service
            IPortalModelManagerService svcMgr = oXPortalServices.Services.GetService(typeof(IPortalModelManagerService)) as IPortalModelManagerService;

            IDataGroup dg = null;

            ServiceReturn<IDataGroup> ret = svcMgr.GetDataGroup("tblUserRole");
            if (ret.Sucess)
            {
                dg = ret.Object;

                foreach (IDGRow row in dg.Rows)
                {
                    IDGRowItem item = row.Item("UserID");
                    IDGRowItem item2 = row.Item("RoleID");

                    if (item.Value.ToString() == UserID && (int)(item2.Value) == m_Role.ID)
                    {
                        dg.Rows.Remove(row);
                        break;
                    }
                }
            }
            else
                throw ret.Exception;
        }
        
        /// <summary>
        /// Deletes the first tblRolePremision row that links this role to the permission ID,
        /// compared by string. Like RemoveMemberFromRole, it stops enumerating at once after the
        /// removal.
        /// </summary>
        void RemovePermissionFromRole(string PermissionID)
        {
            //Get the PortalModelManager service
            IPortalModelManagerService svcMgr = oXPortalServices.Services.GetService(typeof(IPortalModelManagerService)) as IPortalModelManagerService;

            IDataGroup dg = null;

            ServiceReturn<IDataGroup> ret = svcMgr.GetDataGroup("tblRolePremision");
            if (ret.Sucess)
            {
                dg = ret.Object;

                foreach (IDGRow row in dg.Rows)
                {
                    IDGRowItem item = row.Item("RoleID");
                    IDGRowItem item2 = row.Item("PremisionID");

                    if ((int)(item.Value) == m_Role.ID && item2.Value.ToString() == PermissionID)
                    {
                        dg.Rows.Remove(row);
                        break;
                    }
                }
            }
            else
                throw ret.Exception;
        }
        #endregion

        #region IDialogContent Members
        /// <summary>
        /// Hands the host dialog this control itself to place as the dialog's content.
        /// </summary>
        public Control Control
        {
            get { return this; }
        }

        /// <summary>
        /// Swapping hosts unsubscribes from the old dialog before subscribing to the new one, so
        /// the closing handler is attached to one dialog at a time and runs once per close. Setting
        /// it also copies this control's Text into the host's title and description.
        /// </summary>
        public IWorkspaceDialog WorkspaceDialog
        {
            get
            {
                return m_WorkspaceDialog;
            }
            set
            {
                if (m_WorkspaceDialog != null)
                {
                    m_WorkspaceDialog.WorkspaceDialogClosing -= new WorkspaceDialogEventHandler(m_WorkspaceDialog_WorkspaceDialogClosing);
                }

                m_WorkspaceDialog = value;

                if (m_WorkspaceDialog != null)
                {
                    m_WorkspaceDialog.WorkspaceDialogClosing += new WorkspaceDialogEventHandler(m_WorkspaceDialog_WorkspaceDialogClosing);
                }

                OnWorkspaceDialogChanged();
            }
        }

        /// <summary>
        /// Matches the 430 by 330 size the designer gives the control and its tab control.
        /// </summary>
        public System.Drawing.Size DialogSize
        {
            get
            {
                return new System.Drawing.Size(430, 330);
            }
        }

        /// <summary>
        /// Pushes the localized caption set in the constructor, either the new-role text or the
        /// role text, into the host dialog. It does nothing while no host is attached.
        /// </summary>
        void OnWorkspaceDialogChanged()
        {
            if (m_WorkspaceDialog != null)
            {
                m_WorkspaceDialog.Description = this.Text;
                m_WorkspaceDialog.Title = this.Text;
            }
        }

        /// <summary>
        /// Runs when the host dialog is closing. It copies the controls into the role and then,
        /// when the name is new or has changed, cancels the close if another role already uses that
        /// name.
        /// </summary>
        void m_WorkspaceDialog_WorkspaceDialogClosing(object sender, WorkspaceDialogEventArgs e)
        {
            if(m_Role == null)
                m_Role = new Role();

            // The role is updated before validation, so a cancelled close still leaves the typed
            // values in the role object.
            m_Role.Active = chkRoleIsActive.Checked;
            m_Role.ID = m_Role.ID;
            m_Role.Name = txtName.Text;
            m_Role.Description = txtDescription.Text;

            // The duplicate-name check is skipped only when an edited role keeps its original name.
            if (!m_bEditing || m_Role.Name != m_OriginalName)
            {
                // For example, if a new role is named "Editors" and tblRole already holds
                // "Editors", a warning is shown, e.Cancel becomes true and the dialog stays open
                // for another name.
                if (RoleExists(m_Role.Name))
                {
                    MessageBox.Show(Language.GetString("STR_ROLE_EXISTS"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    return;
                }
            }
        }

        #endregion
    }
}
