/*
 * Creates a new role or edits an existing one, reading and writing rows of the portal model's data
 * groups through IPortalModelManagerService. The constructor picks the mode. Edit mode copies the
 * role's fields into the controls and lists its members by joining tblUserRole rows with
 * tblUserAccount. Adding or removing a member changes tblUserRole at once, while name, description
 * and active flag reach m_Role only when Create passes the duplicate-name check against tblRole.
 * Every helper fetches its data group again, scans the rows in order, matches RoleID by unboxing
 * to int and the other IDs as text, and throws the service's exception when a fetch fails.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using PortalBuilder.Base;
using PortalBuilder.Base.Factory;

using PortalBuilder.Model;
using PortalBuilder.PortalServices;
using PortalBuilder.IDE;
using PortalBuilder.IDEControls;
using PortalBuilder.SecurityDesigner.Properties;

namespace PortalBuilder.SecurityDesigner
{
	/// <summary>
	/// Dialog that creates or edits one role. It edits name, description and active flag, and
	/// manages the role's member accounts and permission links in the portal model's data groups.
	/// </summary>
	public class frmAddRole : System.Windows.Forms.Form
	{
		private RibbonMenuButton btnCreate;
		private RibbonMenuButton btnClose;
		private TabControl tabControl;
		private TabPage tabRole;
		private CheckBox chkRoleIsActive;
		private TextBox txtDescription;
		private oXMultilangLabel oXMultilangLabel2;
		private TextBox txtName;
		private oXMultilangLabel oXMultilangLabel1;
		private TabPage tabMembers;
		private ListView lstMembers;
		private ColumnHeader clmMName;
		private ColumnHeader clmMDescription;
		private RibbonMenuButton btnRemoveMember;
		private RibbonMenuButton btnAddMember;

		/// <summary>
		/// True only after the edit constructor runs. It lets btnCreate_Click skip the duplicate
		/// check when the name is unchanged.
		/// </summary>
		private bool		m_bEditing = false;
		/// <summary>
		/// Its ID keys every tblUserRole and tblRolePremision row this form reads, adds or removes.
		/// </summary>
		private IRole		m_Role = null;
		/// <summary>
		/// The name as loaded in edit mode. It stays null in new mode, where m_bEditing is false
		/// and it is never compared.
		/// </summary>
		private string		m_strOriginalName = null;
		private System.ComponentModel.IContainer components = null;

		#region Constructor Members

		/// <summary>
		/// New-role constructor. The caller supplies the ID that member and permission link rows
		/// will use. Name and description start empty.
		/// </summary>
		public frmAddRole(int RoleID)
		{
			// Must come first: the controls are null until InitializeComponent creates them, so
			// the caption assignments below would throw a NullReferenceException.
			InitializeComponent();	

			// The designer puts string keys such as "STR_CREATE" in the Text properties, and these
			// lines replace them with text looked up by key from cydeNex.Language.
			this.Text = cydeNex.Language.GetString("STR_NEW_ROLE");
			chkRoleIsActive.Text = cydeNex.Language.GetString("STR_ACTIVE_ROLE");
			tabRole.Text = cydeNex.Language.GetString("STR_ROLE");
			tabMembers.Text = cydeNex.Language.GetString("STR_MEMBERS");
			clmMName.Text = cydeNex.Language.GetString("STR_NAME");
			clmMDescription.Text = cydeNex.Language.GetString("STR_DESCRIPTION");
			
			// The ID is set here so member rows added before Create already point at this role.
			m_Role = new Role();
			m_Role.ID = RoleID;
		}


		/// <summary>
		/// Edit constructor. The passed role instance is edited in place, so the caller's object
		/// changes when Create is pressed.
		/// </summary>
		public frmAddRole(IRole role)
		{
			InitializeComponent();	

			this.Text = cydeNex.Language.GetString("STR_ROLE");
			chkRoleIsActive.Text = cydeNex.Language.GetString("STR_ACTIVE_ROLE");
			tabRole.Text = cydeNex.Language.GetString("STR_ROLE");
			tabMembers.Text = cydeNex.Language.GetString("STR_MEMBERS");
			// In edit mode only the button's string key changes to STR_OK. Its Text is not
			// assigned here, unlike the captions above.
			btnCreate.STR_ID = "STR_OK";
			clmMName.Text = cydeNex.Language.GetString("STR_NAME");
			clmMDescription.Text = cydeNex.Language.GetString("STR_DESCRIPTION");
			
			m_Role = role;
			m_bEditing = true;
			// Captured before txtName is filled, so the comparison in btnCreate_Click sees the
			// name as stored.
			m_strOriginalName = m_Role.Name;
			// Setting Text raises txtName_TextChanged, which enables Create for a non-empty name.
			// If the stored name is empty, Text does not change from its empty start, no event
			// fires, and Create stays disabled as the designer left it.
			txtName.Text = m_Role.Name;
			txtDescription.Text = m_Role.Description;
			chkRoleIsActive.Checked = m_Role.Active;
			
			// Both fill methods filter rows by m_Role.ID and throw if a data group cannot be
			// fetched, so a failure here makes the constructor throw.
			FillMembers();
			FillPermissions();

			// A built-in role's name is locked so the role stays recognisable by
			// RoleDefault.IsDefault. Description, active flag and members stay editable.
			if(RoleDefault.IsDefault(m_Role.Name))
			{
				txtName.Enabled = false;
			}
			else
			{
				txtName.Enabled = true;
			}

		}

		#endregion


		#region On Controls created
		
		#region Button Create

		/// <summary>
		/// btnCreate is the form's AcceptButton, so Enter also runs this handler while the button
		/// is enabled.
		/// </summary>
		private void btnCreate_Click(object sender, System.EventArgs e)
		{
			// Both constructors set m_Role, so this only guards against a null role passed to the
			// edit constructor.
			if(m_Role == null)
				m_Role = new Role();

			// Fields are written onto m_Role before the duplicate check. After a refused name the
			// object already holds the rejected text.
			m_Role.Active		= chkRoleIsActive.Checked;
			m_Role.ID			= m_Role.ID;
			m_Role.Name			= txtName.Text;
			m_Role.Description	= txtDescription.Text;

			// The duplicate-name check is skipped only when an edited role keeps its original
			// name. The comparison is an exact, case-sensitive string match against tblRole.
			if((!m_bEditing || m_Role.Name != m_strOriginalName) && RoleExists(m_Role.Name))
			{
				// btnCreate.DialogResult is None, so the dialog stays open after this warning and
				// the user can change the name and press Create again.
				MessageBox.Show(cydeNex.Language.GetString("STR_ROLE_EXISTS"), this.Text, 
					MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			else
			{
				// OK is the result that tells the caller the Role property now holds the accepted
				// fields.
				this.DialogResult = DialogResult.OK;
				Close();
			}
		}
		#endregion


		#region Button Close
		/// <summary>
		/// The designer gives this button DialogResult.Cancel and makes it the CancelButton, so
		/// both a click and Esc end with Cancel.
		/// </summary>
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}
		#endregion


		#region Text Name Changed

		/// <summary>
		/// Create stays enabled for any non-empty text, including text that is only spaces.
		/// </summary>
		private void txtName_TextChanged(object sender, System.EventArgs e)
		{
			if(txtName.Text.Length>0)
				btnCreate.Enabled = true;
			else
				btnCreate.Enabled = false;
		}
		#endregion


		#region Members
		#region Button Add Member

		private void btnAddMember_Click(object sender, System.EventArgs e)
		{
			IUserAccountListDialog userAccountsDialog = oXFactory<IDialogContent, IDEDialogBuilder>.Factory.Create(typeof(IUserAccountListDialog).Name) as IUserAccountListDialog;
			// The picker content is built by its interface name through the factory and shown
			// inside a workspace dialog. SelectedAccounts is read from the content object after
			// the wrapper returns OK.
			IWorkspaceDialog dlg = oXWorkSpace.WorkSpace.CreateDialog(userAccountsDialog);

		    if(dlg.ShowWorkspaceDialog() == DialogResult.OK)
		    {
				foreach(IUserAccount user in userAccountsDialog.SelectedAccounts)
				{
					// Skips accounts already linked to this role, so tblUserRole never gets a
					// second row for the same user and role pair.
					if(UserExistsInTheRole(user.UserID))
						continue;

					// The link row is written to the data group at once, not when the dialog is
					// confirmed. Closing with Close does not undo it.
					AddUser(user);

					ListViewItem item = new ListViewItem();
					item.Text = user.Name;
					item.SubItems.Add(user.Description);
					item.Tag = user;
					// Tag keeps the IUserAccount, whose UserID btnRemoveMember_Click later uses to
					// find the link row.
					lstMembers.Items.Add(item);
				}
			}
			// The account picker is disposed whether or not the user confirmed it.
			userAccountsDialog.Dispose();
			userAccountsDialog = null;
		}
		#endregion


		#region Button Remove Member
		/// <summary>
		/// The button is enabled only by lstMembers_SelectedIndexChanged, so this runs only with a
		/// selection that passed the built-in checks.
		/// </summary>
		private void btnRemoveMember_Click(object sender, System.EventArgs e)
		{
			if(lstMembers.SelectedItems != null && lstMembers.SelectedItems.Count > 0)
			{
				// Only the first selected item is removed, even if more are selected.
				ListViewItem selItem = lstMembers.SelectedItems[0];
				IUserAccount user = (IUserAccount)selItem.Tag;
				// The Tag holds the IUserAccount set when the item was built. The model row is
				// removed first, then the list item, so a throwing service leaves the list
				// unchanged.
				RemoveMemberFromRole(user.UserID);
			
				lstMembers.Items.Remove(selItem);
			}
		}
		#endregion


		#region List Member Selected index Changed

		private void lstMembers_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Example: in a built-in role with a built-in account selected, the button is first
			// enabled and then disabled again. In an ordinary role it stays enabled for any
			// selection.
			if(lstMembers.SelectedItems != null && lstMembers.SelectedItems.Count > 0)
			{
				btnRemoveMember.Enabled = true;
				// Inside a built-in role, a built-in account cannot be removed. Other accounts in
				// that role, and every account in an ordinary role, can be.
				if(RoleDefault.IsDefault(m_Role.Name))
				{
					// The check uses the item's display text, which FillMembers and
					// btnAddMember_Click set from user.Name.
					string strUserName = lstMembers.SelectedItems[0].Text;
					if(UserAccountDefault.IsDefault(strUserName))
						btnRemoveMember.Enabled = false;
					else
						btnRemoveMember.Enabled = true;
				}
			}
			else
				btnRemoveMember.Enabled = false;
		}
		#endregion
		#endregion


		#region Leave from the lstMember
		private void lstMembers_Leave(object sender, System.EventArgs e)
		{
		}
		#endregion


		#region Permissions

		#region Permission List Selected Index Changed
		private void lstPermissions_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}
		#endregion


		#region Permission List
		private void lstPermissions_Leave(object sender, System.EventArgs e)
		{
		}
		#endregion


		#region Button Add Permission
		/// <summary>
		/// Each selected permission not yet linked to m_Role.ID gets one tblRolePremision row
		/// through AddPermission. The ID is passed as text because PermissionExists compares it as
		/// text.
		/// </summary>
		private void btnAddPermission_Click(object sender, System.EventArgs e)
		{
			// A form shown with ShowDialog is not disposed when it closes, so the Dispose call
			// below releases it on both OK and cancel.
			frmPermissionsList permListDialog = new frmPermissionsList();

		    if(permListDialog.ShowDialog() == DialogResult.OK)
			{
				foreach(IPermission permission in permListDialog.PermissionCollection)
				{
					// Skips permissions already linked to this role, to avoid duplicate link rows.
					if(PermissionExists(permission.PermissionID.ToString()))
						continue;

					ListViewItem item = new ListViewItem();
					item.Text = permission.Name;
					item.SubItems.Add(permission.Description);
					item.Tag = permission;

					AddPermission(permission);
				}
			}

			permListDialog.Dispose();
			permListDialog = null;
		}
		#endregion


		#region Button Remove Permission
		private void btnRemovePermission_Click(object sender, System.EventArgs e)
		{
		}
		#endregion

		#endregion
		#endregion

		#region Public methods

		#region Role

		/// <summary>
		/// Same instance the form edited. For an edited role it is the object given to the
		/// constructor.
		/// </summary>
		public IRole Role
		{
			get { return m_Role; }
		}

		#endregion
		#endregion

		#region Privete methods

		#region Roles

		/// <summary>
		/// Scans every tblRole row. Returns false for an empty table, and rethrows the service's
		/// exception if the data group cannot be read.
		/// </summary>
		private bool RoleExists(string Name)
		{
			// The service is looked up again on every call, so each check reads the data group as
			// it is now, including rows added during this session.
			IPortalModelManagerService portalModelMngService = (IPortalModelManagerService)oXPortalServices.Services.GetService(typeof(IPortalModelManagerService));
			IDataGroup DG = null;
			ServiceReturn<IDataGroup> ret = portalModelMngService.GetDataGroup("tblRole");
			
			if(ret.Sucess)
			{
				DG = ret.Object;
				foreach(IDGRow row in DG.Rows)
				{
					IDGRowItem item = row.Item("Name");
					// The cell is cast to string, so a non-string value throws
					// InvalidCastException, and a null cell simply fails to match. "Admins" and
					// "admins" count as different names.
					if((string)item.Value == Name)
						return true;
				}
			}
			else
			    throw ret.Exception;

			return false;
		}


		#region Add Permion

		/// <summary>
		/// Adds one tblRolePremision row linking the permission to m_Role.ID, always with Allowed
		/// set to true.
		/// </summary>
		private void AddPermission(IPermission permission)
		{
			IPortalModelManagerService portalModelMngService = (IPortalModelManagerService)oXPortalServices.Services.GetService(typeof(IPortalModelManagerService));
			IDataGroup DG = null;
			ServiceReturn<IDataGroup> ret = portalModelMngService.GetDataGroup("tblRolePremision");
			if(ret.Sucess)
			{
				DG = ret.Object;
				// The cells of the new row are filled before the row is added to Rows. Only
				// Rows.Add puts the link into the data group.
				IDGRow DGRow = DG.NewRow();
				IDGRowItem premID = DGRow.Item("PremisionID");
				IDGRowItem roleID = DGRow.Item("RoleID");
				IDGRowItem allowed = DGRow.Item("Allowed");

				premID.Value = permission.PermissionID;
				// RoleID is stored as a boxed int, which matches the (int) unboxing in
				// PermissionExists, FillPermissions and RemovePermissionFromRole.
				roleID.Value = m_Role.ID;
				allowed.Value = true;
				DG.Rows.Add(DGRow);
			}
			else
				throw ret.Exception;
		}

		#endregion


		#region has Premision

		/// <summary>
		/// The permission ID is compared as text, while RoleID is unboxed as int. A RoleID cell
		/// holding another type makes the cast throw.
		/// </summary>
		private bool PermissionExists(string PermID)
		{
			IPortalModelManagerService portalModelMngService = (IPortalModelManagerService)oXPortalServices.Services.GetService(typeof(IPortalModelManagerService));
			IDataGroup DG = null;
			ServiceReturn<IDataGroup> ret = portalModelMngService.GetDataGroup("tblRolePremision");
			if(ret.Sucess)
			{
				DG = ret.Object;
				foreach(IDGRow row in DG.Rows)
				{
					IDGRowItem permID = row.Item("PremisionID");
					IDGRowItem roleID = row.Item("RoleID");

					// Both parts must match. Example: PermissionID 7 becomes "7" and matches the
					// argument "7", but a row for permission 7 under another RoleID does not
					// count.
					if(permID.Value.ToString() == PermID &&
						m_Role.ID == (int)(roleID.Value))
					{
						return true;
					}
				}
			}
			else
				throw ret.Exception;

			return false;
		}

		#endregion


		#region Fill Members

		/// <summary>
		/// The list is cleared first, so calling this again does not duplicate entries. Link rows
		/// whose user is not found in tblUserAccount are skipped silently.
		/// </summary>
		private void FillMembers()
		{
			lstMembers.Items.Clear();

			IPortalModelManagerService portalModelMngService = (IPortalModelManagerService)oXPortalServices.Services.GetService(typeof(IPortalModelManagerService));
			IDataGroup DG = null;
			ServiceReturn<IDataGroup> ret = portalModelMngService.GetDataGroup("tblUserRole");

			if(ret.Sucess)
			{
				DG = ret.Object;
				foreach(IDGRow row in DG.Rows)
				{
					IDGRowItem roleID = row.Item("RoleID");
					// The unboxing needs a boxed int in the cell, and AddUser writes RoleID that
					// way. Any other boxed type, such as a long, throws InvalidCastException.
					if((int)(roleID.Value) == m_Role.ID)
					{
						IDGRowItem userID = row.Item("UserID");
						// Every matching link runs a full scan of tblUserAccount, so the cost
						// grows with link rows times accounts.
						IUserAccount user = GetUser(userID.Value.ToString());
						if(user != null)
						{
							ListViewItem item = new ListViewItem();
							item.Text = user.Name;
							item.SubItems.Add(user.Description);
							item.Tag = user;

							lstMembers.Items.Add(item);
						}
					}
				}
			}
			else
				throw ret.Exception;

		}

		#endregion


		#region GetUser

		/// <summary>
		/// Returns the first account whose UserID text matches, or null when none does. Enabled is
		/// parsed from its string form, so it must read "True" or "False" in any case, or
		/// Convert.ToBoolean throws.
		/// </summary>
		private IUserAccount GetUser(string UserID)
		{
			IUserAccount user = null;

			IPortalModelManagerService portalModelMngService = (IPortalModelManagerService)oXPortalServices.Services.GetService(typeof(IPortalModelManagerService));
			IDataGroup DG = null;
			ServiceReturn<IDataGroup> ret = portalModelMngService.GetDataGroup("tblUserAccount");

			if(ret.Sucess)
			{
				DG = ret.Object;
				foreach(IDGRow row in DG.Rows)
				{
					IDGRowItem userID = row.Item("UserID");
					if(userID.Value.ToString() == UserID)
					{
						IDGRowItem name = row.Item("Name");
						IDGRowItem desc = row.Item("Description");
						IDGRowItem enb =  row.Item("Enabled");
						IDGRowItem pass =  row.Item("Password");

						user = new UserAccount();
						// Every cell is turned into text with ToString, so a null cell in a
						// matched row throws NullReferenceException.
						user.UserID = userID.Value.ToString();
						user.Name = name.Value.ToString();
						user.Description = desc.Value.ToString();
						user.Active = Convert.ToBoolean(enb.Value.ToString());
						user.Password = pass.Value.ToString();
						break;
					}
				}
			}
			else
				throw ret.Exception;

			return user;
		}
		#endregion

		#region Fill Permissions

		/// <summary>
		/// Walks tblRolePremision for rows whose RoleID equals m_Role.ID and resolves each one
		/// through GetPermission. Like the other helpers, it throws the service's exception if the
		/// group cannot be fetched.
		/// </summary>
		private void FillPermissions()
		{
			IPortalModelManagerService portalModelMngService = (IPortalModelManagerService)oXPortalServices.Services.GetService(typeof(IPortalModelManagerService));
			IDataGroup DG = null;
			ServiceReturn<IDataGroup> ret = portalModelMngService.GetDataGroup("tblRolePremision");

			if(ret.Sucess)
			{
				DG = ret.Object;
				foreach(IDGRow row in DG.Rows)
				{
					IDGRowItem roleID = row.Item("RoleID");
					// Uses the same int RoleID filter as FillMembers, so rows for other roles are
					// passed over.
					if((int)(roleID.Value) == m_Role.ID)
					{
						IDGRowItem permID = row.Item("PremisionID");
						IPermission permission = GetPermission(permID.Value.ToString());
						if(permission != null)
						{
							ListViewItem item = new ListViewItem();
							item.Text = permission.Name;
							item.SubItems.Add(permission.Description);
							item.Tag = permission;
						}
					}
				}
			}
			else
				throw ret.Exception;
		}

		#endregion


		#region Get Permission

		/// <summary>
		/// Returns the first permission whose ID text matches, or null. The ID is reparsed as
		/// Int32, so a non-numeric ID throws.
		/// </summary>
		private IPermission GetPermission(string PermissionID)
		{
			IPermission permission = null;

			IPortalModelManagerService portalModelMngService = (IPortalModelManagerService)oXPortalServices.Services.GetService(typeof(IPortalModelManagerService));
			IDataGroup DG = null;
			ServiceReturn<IDataGroup> ret = portalModelMngService.GetDataGroup("tblPermission");

			if(ret.Sucess)
			{
				DG = ret.Object;
				foreach(IDGRow row in DG.Rows)
				{
					IDGRowItem ID = row.Item("ID");
					// The IDs are compared as text. Example: a cell holding 12 matches the
					// argument "12".
					if(ID.Value.ToString() == PermissionID)
					{
						IDGRowItem name = row.Item("Name");
						IDGRowItem desc = row.Item("Description");

						permission = new Permission();
						permission.Name = name.Value.ToString();
						permission.Description = desc.Value.ToString();
						permission.PermissionID = Convert.ToInt32(ID.Value.ToString());
						break;
					}
				}
			}
			else
				throw ret.Exception;

			return permission;
		}
		#endregion
		#endregion

		#region Members

		#region User exists in the role

		/// <summary>
		/// True only when a row links this exact user to m_Role.ID. Other roles holding the same
		/// user do not count.
		/// </summary>
		private bool UserExistsInTheRole(string UserID)
		{
			IPortalModelManagerService portalModelMngService = (IPortalModelManagerService)oXPortalServices.Services.GetService(typeof(IPortalModelManagerService));
			IDataGroup DG = null;
			ServiceReturn<IDataGroup> ret = portalModelMngService.GetDataGroup("tblUserRole");
			if(ret.Sucess)
			{
				DG = ret.Object;
				foreach(IDGRow row in DG.Rows)
				{
					IDGRowItem userID = row.Item("UserID");
					IDGRowItem roleID = row.Item("RoleID");

					// The UserID is compared as text with the account's UserID string, which
					// AddUser stores unchanged.
					if(userID.Value.ToString() == UserID &&
						m_Role.ID == (int)(roleID.Value))
					{
						return true;
					}
				}
			}
			else
				throw ret.Exception;

			return false;
		}

		#endregion

		#region Add User
		/// <summary>
		/// Appends one tblUserRole row without checking for an existing link. btnAddMember_Click
		/// calls UserExistsInTheRole first to prevent duplicates.
		/// </summary>
		private void AddUser(IUserAccount user)
		{
			IPortalModelManagerService portalModelMngService = (IPortalModelManagerService)oXPortalServices.Services.GetService(typeof(IPortalModelManagerService));
			IDataGroup DG = null;
			ServiceReturn<IDataGroup> ret = portalModelMngService.GetDataGroup("tblUserRole");
			if(ret.Sucess)
			{
				DG = ret.Object;
				IDGRow DGRow = DG.NewRow();
				IDGRowItem userID = DGRow.Item("UserID");
				IDGRowItem roleID = DGRow.Item("RoleID");

				// UserID is stored as the account's string and RoleID as a boxed int, the forms
				// that UserExistsInTheRole, FillMembers and RemoveMemberFromRole read back.
				userID.Value = user.UserID;
				roleID.Value = m_Role.ID;
				DG.Rows.Add(DGRow);
			}
			else
				throw ret.Exception;
		}

		#endregion

		#region Remove User

		/// <summary>
		/// Removes only the first matching link row. The break is required because removing from
		/// Rows while the foreach continues would invalidate the enumerator.
		/// </summary>
		private void RemoveMemberFromRole(string UserID)
		{
			IPortalModelManagerService portalModelMngService = (IPortalModelManagerService)oXPortalServices.Services.GetService(typeof(IPortalModelManagerService));
			IDataGroup DG = null;
			ServiceReturn<IDataGroup> ret = portalModelMngService.GetDataGroup("tblUserRole");
			if(ret.Sucess)
			{
				DG = ret.Object;
				foreach(IDGRow row in DG.Rows)
				{
					IDGRowItem userID = row.Item("UserID");
					IDGRowItem roleID = row.Item("RoleID");

					// If no row matches, the loop ends without removing anything and without
					// reporting an error.
					if(userID.Value.ToString() == UserID &&
						m_Role.ID == (int)(roleID.Value))
					{
						DG.Rows.Remove(row);
						break;
					}
				}
			}
			else
				throw ret.Exception;
		}

		#endregion
		#endregion

		#region Permissions

		/// <summary>
		/// Same single-row removal pattern for a permission link, matching role by int and
		/// permission by text.
		/// </summary>
		private void RemovePermissionFromRole(string PermissionID)
		{
			IPortalModelManagerService portalModelMngService = (IPortalModelManagerService)oXPortalServices.Services.GetService(typeof(IPortalModelManagerService));
			IDataGroup DG = null;
			ServiceReturn<IDataGroup> ret = portalModelMngService.GetDataGroup("tblRolePremision");
			if(ret.Sucess)
			{
				DG = ret.Object;
				foreach(IDGRow row in DG.Rows)
				{
					IDGRowItem roleID = row.Item("RoleID");
					IDGRowItem permID = row.Item("PremisionID");

					// The && operator stops at the role test, so the permission cell is compared
					// only on rows of this role.
					if((int)(roleID.Value) == m_Role.ID &&
						permID.Value.ToString() == PermissionID)
					{
						DG.Rows.Remove(row);
						break;
					}
				}
			}
			else
				throw ret.Exception;
		}
		#endregion
		#endregion


		#region "Windows Form Designer generated code"
		/// <summary>
		/// Releases designer components before the base form disposes its controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Builds the two tab pages, the buttons and the member list. Create and Remove member
		/// start disabled, Create is the AcceptButton and Close is the CancelButton. Handlers are
		/// attached only for the two buttons, txtName.TextChanged and the lstMembers events, so
		/// both constructors must call this before touching any control.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnCreate = new PortalBuilder.IDEControls.RibbonMenuButton();
			this.btnClose = new PortalBuilder.IDEControls.RibbonMenuButton();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabRole = new System.Windows.Forms.TabPage();
			this.chkRoleIsActive = new System.Windows.Forms.CheckBox();
			this.txtDescription = new System.Windows.Forms.TextBox();
			this.oXMultilangLabel2 = new PortalBuilder.IDEControls.oXMultilangLabel();
			this.txtName = new System.Windows.Forms.TextBox();
			this.oXMultilangLabel1 = new PortalBuilder.IDEControls.oXMultilangLabel();
			this.tabMembers = new System.Windows.Forms.TabPage();
			this.btnRemoveMember = new PortalBuilder.IDEControls.RibbonMenuButton();
			this.btnAddMember = new PortalBuilder.IDEControls.RibbonMenuButton();
			this.lstMembers = new System.Windows.Forms.ListView();
			this.clmMName = new System.Windows.Forms.ColumnHeader();
			this.clmMDescription = new System.Windows.Forms.ColumnHeader();
			this.tabControl.SuspendLayout();
			this.tabRole.SuspendLayout();
			this.tabMembers.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnCreate
			// 
			this.btnCreate.Arrow = PortalBuilder.IDEControls.RibbonMenuButton.e_arrow.None;
			this.btnCreate.BackColor = System.Drawing.Color.Transparent;
			this.btnCreate.ColorBase = System.Drawing.Color.FromArgb(((System.Byte)(186)),((System.Byte)(209)),((System.Byte)(240)));
			this.btnCreate.ColorBaseStroke = System.Drawing.Color.FromArgb(((System.Byte)(152)),((System.Byte)(187)),((System.Byte)(213)));
			this.btnCreate.ColorOn = System.Drawing.Color.FromArgb(((System.Byte)(255)),((System.Byte)(214)),((System.Byte)(78)));
			this.btnCreate.ColorOnStroke = System.Drawing.Color.FromArgb(((System.Byte)(196)),((System.Byte)(177)),((System.Byte)(118)));
			this.btnCreate.ColorPress = System.Drawing.Color.FromArgb(((System.Byte)(255)),((System.Byte)(128)),((System.Byte)(0)));
			this.btnCreate.ColorPressStroke = System.Drawing.Color.FromArgb(((System.Byte)(128)),((System.Byte)(64)),((System.Byte)(0)));
			this.btnCreate.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnCreate.Enabled = false;
			this.btnCreate.FadingSpeed = 35;
			this.btnCreate.FlatAppearance.BorderSize = 0;
			this.btnCreate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnCreate.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
			this.btnCreate.ForeColor = System.Drawing.Color.MidnightBlue;
			this.btnCreate.GroupPos = PortalBuilder.IDEControls.RibbonMenuButton.e_groupPos.None;
			this.btnCreate.ImageLocation = PortalBuilder.IDEControls.RibbonMenuButton.e_imagelocation.Left;
			this.btnCreate.ImageOffset = 2;
			this.btnCreate.IsPressed = false;
			this.btnCreate.KeepPress = false;
			this.btnCreate.Location = new System.Drawing.Point(262, 301);
			this.btnCreate.MaxImageSize = new System.Drawing.Point(0, 0);
			this.btnCreate.MenuPos = new System.Drawing.Point(0, 0);
			this.btnCreate.Name = "btnCreate";
			this.btnCreate.Radius = 6;
			this.btnCreate.ShowBase = PortalBuilder.IDEControls.RibbonMenuButton.e_showbase.Always;
			this.btnCreate.Size = new System.Drawing.Size(75, 23);
			this.btnCreate.SplitButton = PortalBuilder.IDEControls.RibbonMenuButton.e_splitbutton.None;
			this.btnCreate.SplitDistance = 0;
			this.btnCreate.STR_ID = "STR_CREATE";
			this.btnCreate.TabIndex = 8;
			this.btnCreate.Text = "STR_CREATE";
			this.btnCreate.Title = "";
			this.btnCreate.UseVisualStyleBackColor = true;
			this.btnCreate.Click += new System.EventHandler(this.btnCreate_Click);
			// 
			// btnClose
			// 
			this.btnClose.Arrow = PortalBuilder.IDEControls.RibbonMenuButton.e_arrow.None;
			this.btnClose.BackColor = System.Drawing.Color.Transparent;
			this.btnClose.ColorBase = System.Drawing.Color.FromArgb(((System.Byte)(186)),((System.Byte)(209)),((System.Byte)(240)));
			this.btnClose.ColorBaseStroke = System.Drawing.Color.FromArgb(((System.Byte)(152)),((System.Byte)(187)),((System.Byte)(213)));
			this.btnClose.ColorOn = System.Drawing.Color.FromArgb(((System.Byte)(255)),((System.Byte)(214)),((System.Byte)(78)));
			this.btnClose.ColorOnStroke = System.Drawing.Color.FromArgb(((System.Byte)(196)),((System.Byte)(177)),((System.Byte)(118)));
			this.btnClose.ColorPress = System.Drawing.Color.FromArgb(((System.Byte)(255)),((System.Byte)(128)),((System.Byte)(0)));
			this.btnClose.ColorPressStroke = System.Drawing.Color.FromArgb(((System.Byte)(128)),((System.Byte)(64)),((System.Byte)(0)));
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.FadingSpeed = 35;
			this.btnClose.FlatAppearance.BorderSize = 0;
			this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnClose.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
			this.btnClose.ForeColor = System.Drawing.Color.MidnightBlue;
			this.btnClose.GroupPos = PortalBuilder.IDEControls.RibbonMenuButton.e_groupPos.None;
			this.btnClose.ImageLocation = PortalBuilder.IDEControls.RibbonMenuButton.e_imagelocation.Left;
			this.btnClose.ImageOffset = 2;
			this.btnClose.IsPressed = false;
			this.btnClose.KeepPress = false;
			this.btnClose.Location = new System.Drawing.Point(343, 301);
			this.btnClose.MaxImageSize = new System.Drawing.Point(0, 0);
			this.btnClose.MenuPos = new System.Drawing.Point(0, 0);
			this.btnClose.Name = "btnClose";
			this.btnClose.Radius = 6;
			this.btnClose.ShowBase = PortalBuilder.IDEControls.RibbonMenuButton.e_showbase.Always;
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.SplitButton = PortalBuilder.IDEControls.RibbonMenuButton.e_splitbutton.None;
			this.btnClose.SplitDistance = 0;
			this.btnClose.STR_ID = "STR_CLOSE";
			this.btnClose.TabIndex = 9;
			this.btnClose.Text = "STR_CLOSE";
			this.btnClose.Title = "";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.tabRole);
			this.tabControl.Controls.Add(this.tabMembers);
			this.tabControl.Location = new System.Drawing.Point(12, 12);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(406, 283);
			this.tabControl.TabIndex = 10;
			// 
			// tabRole
			// 
			this.tabRole.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(215)),((System.Byte)(215)),((System.Byte)(215)));
			this.tabRole.Controls.Add(this.chkRoleIsActive);
			this.tabRole.Controls.Add(this.txtDescription);
			this.tabRole.Controls.Add(this.oXMultilangLabel2);
			this.tabRole.Controls.Add(this.txtName);
			this.tabRole.Controls.Add(this.oXMultilangLabel1);
			this.tabRole.Location = new System.Drawing.Point(4, 22);
			this.tabRole.Name = "tabRole";
			this.tabRole.Padding = new System.Windows.Forms.Padding(3);
			this.tabRole.Size = new System.Drawing.Size(398, 257);
			this.tabRole.TabIndex = 0;
			this.tabRole.Text = "Role";
			this.tabRole.UseVisualStyleBackColor = true;
			// 
			// chkRoleIsActive
			// 
			this.chkRoleIsActive.AutoSize = true;
			this.chkRoleIsActive.Checked = true;
			this.chkRoleIsActive.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkRoleIsActive.Location = new System.Drawing.Point(8, 132);
			this.chkRoleIsActive.Name = "chkRoleIsActive";
			this.chkRoleIsActive.Size = new System.Drawing.Size(90, 17);
			this.chkRoleIsActive.TabIndex = 8;
			this.chkRoleIsActive.Text = "Role is active";
			this.chkRoleIsActive.UseVisualStyleBackColor = true;
			// 
			// txtDescription
			// 
			this.txtDescription.Location = new System.Drawing.Point(120, 64);
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.Size = new System.Drawing.Size(272, 20);
			this.txtDescription.TabIndex = 7;
			// 
			// oXMultilangLabel2
			// 
			this.oXMultilangLabel2.AutoSize = true;
			this.oXMultilangLabel2.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.oXMultilangLabel2.Location = new System.Drawing.Point(5, 67);
			this.oXMultilangLabel2.Name = "oXMultilangLabel2";
			this.oXMultilangLabel2.Size = new System.Drawing.Size(119, 13);
			this.oXMultilangLabel2.STR_ID = "STR_DESCRIPTION";
			this.oXMultilangLabel2.TabIndex = 6;
			this.oXMultilangLabel2.Text = "STR_DESCRIPTION";
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(120, 26);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(272, 20);
			this.txtName.TabIndex = 5;
			this.txtName.TextChanged += new System.EventHandler(this.txtName_TextChanged);
			// 
			// oXMultilangLabel1
			// 
			this.oXMultilangLabel1.AutoSize = true;
			this.oXMultilangLabel1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.oXMultilangLabel1.Location = new System.Drawing.Point(5, 29);
			this.oXMultilangLabel1.Name = "oXMultilangLabel1";
			this.oXMultilangLabel1.Size = new System.Drawing.Size(69, 13);
			this.oXMultilangLabel1.STR_ID = "STR_NAME";
			this.oXMultilangLabel1.TabIndex = 4;
			this.oXMultilangLabel1.Text = "STR_NAME";
			// 
			// tabMembers
			// 
			this.tabMembers.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(215)),((System.Byte)(215)),((System.Byte)(215)));
			this.tabMembers.Controls.Add(this.btnRemoveMember);
			this.tabMembers.Controls.Add(this.btnAddMember);
			this.tabMembers.Controls.Add(this.lstMembers);
			this.tabMembers.Location = new System.Drawing.Point(4, 22);
			this.tabMembers.Name = "tabMembers";
			this.tabMembers.Padding = new System.Windows.Forms.Padding(3);
			this.tabMembers.Size = new System.Drawing.Size(398, 257);
			this.tabMembers.TabIndex = 1;
			this.tabMembers.Text = "Members";
			this.tabMembers.UseVisualStyleBackColor = true;
			// 
			// btnRemoveMember
			// 
			this.btnRemoveMember.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnRemoveMember.Arrow = PortalBuilder.IDEControls.RibbonMenuButton.e_arrow.None;
			this.btnRemoveMember.BackColor = System.Drawing.Color.Transparent;
			this.btnRemoveMember.ColorBase = System.Drawing.Color.FromArgb(((System.Byte)(186)),((System.Byte)(209)),((System.Byte)(240)));
			this.btnRemoveMember.ColorBaseStroke = System.Drawing.Color.FromArgb(((System.Byte)(152)),((System.Byte)(187)),((System.Byte)(213)));
			this.btnRemoveMember.ColorOn = System.Drawing.Color.FromArgb(((System.Byte)(255)),((System.Byte)(214)),((System.Byte)(78)));
			this.btnRemoveMember.ColorOnStroke = System.Drawing.Color.FromArgb(((System.Byte)(196)),((System.Byte)(177)),((System.Byte)(118)));
			this.btnRemoveMember.ColorPress = System.Drawing.Color.FromArgb(((System.Byte)(255)),((System.Byte)(128)),((System.Byte)(0)));
			this.btnRemoveMember.ColorPressStroke = System.Drawing.Color.FromArgb(((System.Byte)(128)),((System.Byte)(64)),((System.Byte)(0)));
			this.btnRemoveMember.Enabled = false;
			this.btnRemoveMember.FadingSpeed = 35;
			this.btnRemoveMember.FlatAppearance.BorderSize = 0;
			this.btnRemoveMember.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnRemoveMember.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
			this.btnRemoveMember.ForeColor = System.Drawing.Color.MidnightBlue;
			this.btnRemoveMember.GroupPos = PortalBuilder.IDEControls.RibbonMenuButton.e_groupPos.None;
			this.btnRemoveMember.Image = PortalBuilder.SecurityDesigner.Properties.Resources.Remove;
			this.btnRemoveMember.ImageLocation = PortalBuilder.IDEControls.RibbonMenuButton.e_imagelocation.Right;
			this.btnRemoveMember.ImageOffset = 2;
			this.btnRemoveMember.IsPressed = false;
			this.btnRemoveMember.KeepPress = false;
			this.btnRemoveMember.Location = new System.Drawing.Point(110, 226);
			this.btnRemoveMember.MaxImageSize = new System.Drawing.Point(0, 0);
			this.btnRemoveMember.MenuPos = new System.Drawing.Point(0, 0);
			this.btnRemoveMember.Name = "btnRemoveMember";
			this.btnRemoveMember.Radius = 6;
			this.btnRemoveMember.ShowBase = PortalBuilder.IDEControls.RibbonMenuButton.e_showbase.Always;
			this.btnRemoveMember.Size = new System.Drawing.Size(98, 25);
			this.btnRemoveMember.SplitButton = PortalBuilder.IDEControls.RibbonMenuButton.e_splitbutton.None;
			this.btnRemoveMember.SplitDistance = 0;
			this.btnRemoveMember.STR_ID = "STR_REMOVE_USER";
			this.btnRemoveMember.TabIndex = 4;
			this.btnRemoveMember.Text = "STR_REMOVE_USER";
			this.btnRemoveMember.Title = "";
			this.btnRemoveMember.UseVisualStyleBackColor = true;
			this.btnRemoveMember.Click += new System.EventHandler(this.btnRemoveMember_Click);
			// 
			// btnAddMember
			// 
			this.btnAddMember.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnAddMember.Arrow = PortalBuilder.IDEControls.RibbonMenuButton.e_arrow.None;
			this.btnAddMember.BackColor = System.Drawing.Color.Transparent;
			this.btnAddMember.ColorBase = System.Drawing.Color.FromArgb(((System.Byte)(186)),((System.Byte)(209)),((System.Byte)(240)));
			this.btnAddMember.ColorBaseStroke = System.Drawing.Color.FromArgb(((System.Byte)(152)),((System.Byte)(187)),((System.Byte)(213)));
			this.btnAddMember.ColorOn = System.Drawing.Color.FromArgb(((System.Byte)(255)),((System.Byte)(214)),((System.Byte)(78)));
			this.btnAddMember.ColorOnStroke = System.Drawing.Color.FromArgb(((System.Byte)(196)),((System.Byte)(177)),((System.Byte)(118)));
			this.btnAddMember.ColorPress = System.Drawing.Color.FromArgb(((System.Byte)(255)),((System.Byte)(128)),((System.Byte)(0)));
			this.btnAddMember.ColorPressStroke = System.Drawing.Color.FromArgb(((System.Byte)(128)),((System.Byte)(64)),((System.Byte)(0)));
			this.btnAddMember.FadingSpeed = 35;
			this.btnAddMember.FlatAppearance.BorderSize = 0;
			this.btnAddMember.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnAddMember.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
			this.btnAddMember.ForeColor = System.Drawing.Color.MidnightBlue;
			this.btnAddMember.GroupPos = PortalBuilder.IDEControls.RibbonMenuButton.e_groupPos.None;
			this.btnAddMember.Image = PortalBuilder.SecurityDesigner.Properties.Resources.Add;
			this.btnAddMember.ImageLocation = PortalBuilder.IDEControls.RibbonMenuButton.e_imagelocation.Right;
			this.btnAddMember.ImageOffset = 2;
			this.btnAddMember.IsPressed = false;
			this.btnAddMember.KeepPress = false;
			this.btnAddMember.Location = new System.Drawing.Point(6, 226);
			this.btnAddMember.MaxImageSize = new System.Drawing.Point(0, 0);
			this.btnAddMember.MenuPos = new System.Drawing.Point(0, 0);
			this.btnAddMember.Name = "btnAddMember";
			this.btnAddMember.Radius = 6;
			this.btnAddMember.ShowBase = PortalBuilder.IDEControls.RibbonMenuButton.e_showbase.Always;
			this.btnAddMember.Size = new System.Drawing.Size(98, 25);
			this.btnAddMember.SplitButton = PortalBuilder.IDEControls.RibbonMenuButton.e_splitbutton.None;
			this.btnAddMember.SplitDistance = 0;
			this.btnAddMember.STR_ID = "STR_ADD_USER";
			this.btnAddMember.TabIndex = 3;
			this.btnAddMember.Text = "STR_ADD_USER";
			this.btnAddMember.Title = "";
			this.btnAddMember.UseVisualStyleBackColor = true;
			this.btnAddMember.Click += new System.EventHandler(this.btnAddMember_Click);
			// 
			// lstMembers
			// 
			this.lstMembers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.clmMName,
            this.clmMDescription});
			this.lstMembers.FullRowSelect = true;
			this.lstMembers.GridLines = true;
			this.lstMembers.Location = new System.Drawing.Point(6, 6);
			this.lstMembers.Name = "lstMembers";
			this.lstMembers.Size = new System.Drawing.Size(386, 205);
			this.lstMembers.TabIndex = 0;
			this.lstMembers.UseCompatibleStateImageBehavior = false;
			this.lstMembers.View = System.Windows.Forms.View.Details;
			this.lstMembers.SelectedIndexChanged += new System.EventHandler(this.lstMembers_SelectedIndexChanged);
			this.lstMembers.Leave += new System.EventHandler(this.lstMembers_Leave);
			// 
			// clmMName
			// 
			this.clmMName.Text = "Name";
			this.clmMName.Width = 133;
			// 
			// clmMDescription
			// 
			this.clmMDescription.Text = "Description";
			this.clmMDescription.Width = 246;
			// 
			// frmAddRole
			// 
			this.AcceptButton = this.btnCreate;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(215)),((System.Byte)(215)),((System.Byte)(215)));
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(430, 330);
			this.Controls.Add(this.tabControl);
			this.Controls.Add(this.btnCreate);
			this.Controls.Add(this.btnClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAddRole";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "frmAddRole";
			this.tabControl.ResumeLayout(false);
			this.tabRole.ResumeLayout(false);
			this.tabRole.PerformLayout();
			this.tabMembers.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
