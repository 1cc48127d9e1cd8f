/*
 * Shows user accounts and roles in two tabbed list views, filled from oXPortalManager.Manager and
 * rebuilt whenever that manager raises its add or delete events, which the constructor subscribes
 * to and UnsubscribeManager detaches on close or dispose. Buttons, double clicks and the Delete
 * and Return keys send changes to the manager, to a factory command, or through AddRoleDialog.
 * Each successful change sets IsDirty, whose setter raises DirtyChanged for the host. The remove
 * buttons follow the selection and stay off for default accounts and roles. Most handlers pass
 * exceptions to FireOnError, which shows them in a message box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using PortalBuilder.Base;
using PortalBuilder.IDE;
using PortalBuilder.Model;
using PortalBuilder.PortalManager;

namespace PortalBuilder.SecurityDesigner
{
    /// <summary>
    /// This panel is a workspace designer for user accounts and roles. It has no model of its own
    /// and no undo, clipboard or delete support.
    /// </summary>
    public class oXSecurityIDE : UserControl,
                            ISecurityModelDesigner
    {
        /// <summary>
        /// Raised by CloseContent with a new, empty EventArgs, before the manager handlers are
        /// detached.
        /// </summary>
        public event EventHandler OnClose;

        #region IModelDesigner Members
        /// <summary>
        /// Backing field for IsDirty. The add, edit and remove actions set it to true, and Save or
        /// a direct assignment clears it.
        /// </summary>
        private bool m_IsDirty = false;

        /// <summary>
        /// No model is exposed, and assignments are ignored.
        /// </summary>
        public IBaseModel Model
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        /// <summary>
        /// Returns a fixed type string that does not depend on Model, which is always null here.
        /// </summary>
        public string ModelType
        {
            get
            {
                return "SecurityDesigner";
            }
        }

        /// <summary>
        /// The Allow* properties all return false, so the host should never call the matching
        /// methods.
        /// </summary>
        public bool AllowUndo
        {
            get
            {
                return false;
            }
        }

        public bool Undo()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool AllowRedo
        {
            get
            {
                return false;
            }
        }

        public bool Redo()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool AllowCut
        {
            get
            {
                return false;
            }
        }

        public bool Cut()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool AllowCopy
        {
            get
            {
                return false;
            }
        }

        public bool Copy()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool AllowPaste
        {
            get
            {
                return false;
            }
        }

        public bool Paste()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool AllowDelete
        {
            get
            {
                return false;
            }
        }

        public bool Delete()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Clearing goes through the IsDirty setter, so DirtyChanged still fires and the host can
        /// update its save state.
        /// </summary>
        public bool Save()
        {
            // Save only clears the dirty flag. Changes have already been pushed to the portal
            // manager as they were made.
            IsDirty = false;
            return true;
        }

        /// <summary>
        /// Like Model, this reports no selection and discards assignments. Selections stay inside
        /// the two list views.
        /// </summary>
        public object SelectedElement
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        public event CancelEventHandler Saving;

        public event EventHandler Saved;

        #endregion

        #region IWindowContent Members

        /// <summary>
        /// Returns the panel itself, so the host places this UserControl directly in its window.
        /// </summary>
        public Control Control
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Window that hosts the panel. The host assigns it through WorkspaceWindow, which also
        /// sets the window title.
        /// </summary>
        private IWorkspaceWindow m_WorkspaceWindow;

        public IWorkspaceWindow WorkspaceWindow
        {
            get
            {
                return m_WorkspaceWindow;
            }
            set
            {
                m_WorkspaceWindow = value;
                // The title refresh comes after the field assignment, so the newly attached window
                // gets the localized caption.
                OnWorkspaceWindowChanged();
            }
        }

        /// <summary>
        /// Every assignment raises DirtyChanged, even when the value does not change.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                return m_IsDirty;
            }
            set
            {
                // The field is written before the event fires, so handlers that read IsDirty see
                // the new value.
                m_IsDirty = value;
                OnIsDirtyChanged();
            }
        }

        /// <summary>
        /// IsReadOnly and IsViewOnly both report false, so the panel presents itself as editable.
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                return false;
            }
        }

        public bool IsViewOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Raised by OnIsDirtyChanged on each IsDirty assignment, with this panel as sender.
        /// </summary>
        public event EventHandler DirtyChanged;

        /// <summary>
        /// Closing is never refused. Subscribers to OnClose are notified first.
        /// </summary>
        public bool CloseContent()
        {
            // The null check skips the call when nothing has subscribed to OnClose.
            if (OnClose != null)
                OnClose(this, new EventArgs());
            // Detaching here stops the manager from calling FillUsers or FillRoles on a closed
            // panel. Dispose detaches again, and removing a delegate that is no longer attached
            // has no effect.
            UnsubscribeManager();
            return true;
        }

        /// <summary>
        /// Detaches the handlers the constructor attached to the portal manager.
        /// </summary>
        private void UnsubscribeManager()
        {
            // Each new delegate here equals the one added in the constructor because it has the
            // same target method and instance, so -= finds and removes it.
            oXPortalManager.Manager.AccountDeleted -= new AccountChangeDelegate(Manager_AccountDeleted);
            oXPortalManager.Manager.AccountAdded -= new AccountChangeDelegate(Manager_AccountAdded);
            oXPortalManager.Manager.RoleAdded -= new RoleChangeDelegate(Manager_RoleAdded);
            oXPortalManager.Manager.RoleDeleted -= new RoleChangeDelegate(Manager_RoleDeleted);
        }

        #endregion

        /// <summary>
        /// The title is applied when a window is attached. Assigning null skips it.
        /// </summary>
        private void OnWorkspaceWindowChanged()
        {
            // The caption is looked up on each assignment, so a window attached later gets the
            // text in the language current at that time.
            if (WorkspaceWindow != null)
                WorkspaceWindow.Title = cydeNex.Language.GetString("STR_SECURITY");
        }

        private void OnIsDirtyChanged()
        {
            // Raised with EventArgs.Empty on every call, whether the flag changed or not.
            if (DirtyChanged != null)
                DirtyChanged(this, EventArgs.Empty);
        }
        /// <summary>
        /// Controls created in InitializeComponent. The users tab holds lstUsers and its add and
        /// remove buttons, the roles tab holds lstRoles and its two buttons, and both lists share
        /// imageList1.
        /// </summary>
        private PortalBuilder.IDEControls.RibbonMenuButton btnRemoveUser;
        private PortalBuilder.IDEControls.RibbonMenuButton btnAddUser;
        private ListView lstUsers;
        private ColumnHeader clmName;
        private ColumnHeader clmActive;
        private ColumnHeader clmDescription;
        private ImageList imageList1;
        private TabControl tabSecurity;
        private TabPage tabUsers;
        private TabPage tabRoles;
        private PortalBuilder.IDEControls.RibbonMenuButton btnRemoveRole;
        private PortalBuilder.IDEControls.RibbonMenuButton btnAddRole;
        private ListView lstRoles;
        private ColumnHeader clmRName;
        private ColumnHeader clmRActive;
        private ColumnHeader clmRDescription;

        public oXSecurityIDE()
        {
            try
            {
                // Must run first, because it creates every control used below.
                InitializeComponent();

                // The panel fills its host window regardless of the designer layout.
                Dock = DockStyle.Fill;

                // Localized strings replace the designer's placeholder texts. The role columns
                // reuse the same keys as the user columns.
                tabUsers.Text = cydeNex.Language.GetString("STR_USERS");
                tabRoles.Text = cydeNex.Language.GetString("STR_ROLES");

                clmActive.Text = cydeNex.Language.GetString("STR_ACTIVE");
                clmName.Text = cydeNex.Language.GetString("STR_NAME");
                clmDescription.Text = cydeNex.Language.GetString("STR_DESCRIPTION");

                clmRActive.Text = cydeNex.Language.GetString("STR_ACTIVE");
                clmRName.Text = cydeNex.Language.GetString("STR_NAME");
                clmRDescription.Text = cydeNex.Language.GetString("STR_DESCRIPTION");

                // The lists are filled in the constructor. Any failure there is shown through
                // FireOnError, and construction still completes.
                try
                {
                    FillUsers();
                }
                catch (Exception Ex)
                {
                    FireOnError(Ex);
                }
                try
                {
                    FillRoles();
                }
                catch (Exception Ex)
                {
                    FireOnError(Ex);
                }

                // The image lists are attached after filling. Items keep their ImageIndex and pick
                // up the images once the list is assigned.
                lstRoles.LargeImageList = imageList1;
                lstRoles.SmallImageList = imageList1;

                lstUsers.LargeImageList = imageList1;
                lstUsers.SmallImageList = imageList1;
                

                // These subscriptions keep both lists in step with add and delete operations made
                // through the manager, whoever makes them.
                oXPortalManager.Manager.AccountDeleted += new AccountChangeDelegate(Manager_AccountDeleted);
                oXPortalManager.Manager.AccountAdded+=new AccountChangeDelegate(Manager_AccountAdded);
              
                //Roles
                oXPortalManager.Manager.RoleAdded += new RoleChangeDelegate(Manager_RoleAdded);
                oXPortalManager.Manager.RoleDeleted += new RoleChangeDelegate(Manager_RoleDeleted);

            }
            catch (Exception Ex)
            {
                // An exception outside the inner blocks skips every later step. For example, a
                // failed text lookup leaves the lists empty and the manager events unsubscribed.
                FireOnError(Ex);
            }

        }

        /// <summary>
        /// The argument is ignored, and the whole list is rebuilt from the manager. Clearing the
        /// items also drops the current selection.
        /// </summary>
        void Manager_AccountAdded(IUserAccount Account)
        {
            FillUsers();
        }

        void Manager_AccountDeleted(IUserAccount Account)
        {
            FillUsers();
        }

        /// <summary>
        /// Same pattern as the account handlers: any role change rebuilds lstRoles from GetRoles.
        /// </summary>
        void Manager_RoleDeleted(IRole Role)
        {
            FillRoles();
        }

        void Manager_RoleAdded(IRole Role)
        {
            FillRoles();
        }

        private void btnAddUser_Click(object sender, EventArgs e)
        {
            try
            {
                // The list is not refilled here. The manager's AccountAdded event triggers
                // FillUsers. The command returns null when nothing was created, and then the dirty
                // flag is left alone.
                IUserAccount IU = tellaRio.Factory.ExecudeCommand("IDE\\UserAccount\\New\\", null) as IUserAccount;
                // A result that is not an IUserAccount also becomes null through the as cast, and
                // nothing is marked dirty.
                if (IU != null)
                {
                    IsDirty = true;
                }
            }
            catch (Exception Ex)
            {
                FireOnError(Ex);
            }
        }

        private void btnRemoveUser_Click(object sender, EventArgs e)
        {
            try
            {
                // MultiSelect is off, so at most one item is selected and only the first is used.
                if (lstUsers.SelectedItems != null && lstUsers.SelectedItems.Count > 0)
                {
                    // Tag holds the IUserAccount stored by AddItemToList. A Tag of another type
                    // makes the cast throw, and the catch reports it.
                    ListViewItem Li = lstUsers.SelectedItems[0];
                    IUserAccount CIU = (IUserAccount)Li.Tag;
                    // UserID is held as a string and parsed to the int the manager expects. A
                    // non-numeric ID throws FormatException, which is caught and shown.
                    oXPortalManager.Manager.DeleteUserAccount(int.Parse(CIU.UserID));
                    IsDirty = true;
                }
            }
            catch (Exception Ex)
            {
                FireOnError(Ex);
            }
        }

        /// <summary>
        /// The account is passed to the edit command as its argument. The dirty flag and the refill
        /// happen only when the command returns true.
        /// </summary>
        private void lstUsers_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                if (lstUsers.SelectedItems != null && lstUsers.SelectedItems.Count > 0)
                {
                    ListViewItem Li = lstUsers.SelectedItems[0];
                    IUserAccount CIU = (IUserAccount)Li.Tag;
                    // The edit command's result is unboxed to bool. A null or non-bool result
                    // throws and is reported through FireOnError.
                    bool ret = (bool)tellaRio.Factory.ExecudeCommand("IDE\\UserAccount\\Edit\\", CIU);
                    if (ret)
                    {
                        IsDirty = true;
                        // Edits raise no manager event, so the list is refilled here to show the
                        // changed values.
                        FillUsers();
                    }
                }
            }
            catch (Exception Ex)
            {
                FireOnError(Ex);
            }
        }

        private void lstUsers_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lstUsers.SelectedItems != null && lstUsers.SelectedItems.Count > 0)
            {
                // Enabled is set to true first and then overwritten by the default check, so the
                // selected item's text alone decides the final state.
                btnRemoveUser.Enabled = true;
                String Str = lstUsers.SelectedItems[0].Text;

                // Remove is allowed only for accounts that are not built-in defaults. The check
                // uses the item text, so AddItemToList must keep the account Name as the item
                // text.
                btnRemoveUser.Enabled = !(UserAccountDefault.IsDefault(Str));
            }
            else
            {
                btnRemoveUser.Enabled = false;
            }
        }

        /// <summary>
        /// Only Delete and Return act here. Every other key falls through with no effect once a
        /// selection exists.
        /// </summary>
        private void lstUsers_KeyDown(object sender, KeyEventArgs e)
        {
            // The check runs before the try block, so without a selection no key has any effect.
            if (lstUsers.SelectedItems == null || lstUsers.SelectedItems.Count == 0)
                return;

            ListViewItem Li = lstUsers.SelectedItems[0];
            IUserAccount CIU = (IUserAccount)Li.Tag;

            try
            {
                // Unlike the Remove button, the check below reads the account Name rather than the
                // item text. The two agree while AddItemToList sets the text from Name.
                if (e.KeyCode == Keys.Delete)
                {
                    // The Delete key bypasses the Remove button, so the default-account check is
                    // repeated here. Without it, a built-in account could be deleted from the
                    // keyboard.
                    if (!UserAccountDefault.IsDefault(CIU.Name))
                    {
                        oXPortalManager.Manager.DeleteUserAccount(int.Parse(CIU.UserID));
                        IsDirty = true;
                    }
                }
                else if (e.KeyCode == Keys.Return)
                {
                    // Return edits the selected account as a double click does.
                    lstUsers_DoubleClick(sender, e);
                }
            }
            catch (Exception Ex)
            {
                FireOnError(Ex);
            }
        }

        private void btnAddRole_Click(object sender, EventArgs e)
        {
            // The dialog is seeded with the next free role number. The using block disposes it
            // after the workspace dialog closes.
            try
            {
                // GetRoleID runs before the dialog opens, so a failed read of tblRole stops the
                // add and is reported by the catch below.
                using (AddRoleDialog ARD = new AddRoleDialog(GetRoleID()))
                {
                    // The workspace layout wraps the dialog content, and the DialogResult is read
                    // once the user closes it.
                    IWorkspaceDialog WD = oXWorkSpace.WorkSpace.WorkspaceLayout.CreateDialog(ARD as IDialogContent);
                    if (WD.ShowWorkspaceDialog() == DialogResult.OK)
                    {
                        // An OK result with no role built adds nothing and leaves the dirty flag
                        // unchanged.
                        if (ARD.Role != null)
                        {
                            // No FillRoles call follows, so here the list changes only through the
                            // RoleAdded handler.
                            oXPortalManager.Manager.AddRole(ARD.Role);
                            IsDirty = true;
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                FireOnError(Ex);
            }
        }

        private void btnRemoveRole_Click(object sender, EventArgs e)
        {
            try
            {
                if (lstRoles.SelectedItems != null && lstRoles.SelectedItems.Count > 0)
                {
                    ListViewItem Li = lstRoles.SelectedItems[0];
                    // The Tag is cast to IRole. A wrong type throws and reaches FireOnError
                    // through the catch.
                    IRole CIU = (IRole)Li.Tag;
                    // The button is disabled for default roles, so this path deletes only
                    // non-default ones. The manager's RoleDeleted event refreshes the list.
                    oXPortalManager.Manager.DeleteRole(CIU);
                    IsDirty = true;
                }
            }
            catch (Exception Ex)
            {
                FireOnError(Ex);
            }
        }

        private void lstRoles_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                if (lstRoles.SelectedItems != null && lstRoles.SelectedItems.Count > 0)
                {
                    ListViewItem Li = lstRoles.SelectedItems[0];
                    IRole CIU = (IRole)Li.Tag;
                    // Items whose Tag holds no role are ignored rather than opened for editing.
                    if (CIU != null)
                    {
                        // This constructor takes the existing role, where the add path takes a new
                        // ID. After OK, ARD.Role is what goes to UpdateRole.
                        using (AddRoleDialog ARD = new AddRoleDialog(CIU))
                        {
                            IWorkspaceDialog WD = oXWorkSpace.WorkSpace.WorkspaceLayout.CreateDialog(ARD as IDialogContent);
                            // The inner catch reports failures from showing the dialog or updating
                            // the role. The outer catch covers the selection lookup and dialog
                            // creation.
                            try
                            {
                                if (WD.ShowWorkspaceDialog() == DialogResult.OK)
                                {
                                    // Updates raise no manager event, so the role list is refilled
                                    // explicitly.
                                    oXPortalManager.Manager.UpdateRole(ARD.Role);
                                    FillRoles();
                                    IsDirty = true;
                                }
                            }
                            catch (Exception Ex)
                            {
                                FireOnError(Ex);
                            }
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                FireOnError(Ex);
            }
        }

        private void lstRoles_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lstRoles.SelectedItems != null && lstRoles.SelectedItems.Count > 0)
            {
                // Same pattern as the users list: the second assignment sets the final state.
                btnRemoveRole.Enabled = true;
                String Str = lstRoles.SelectedItems[0].Text;

                // The same rule applies to roles. The item text must stay the role Name, as set in
                // AddRoleToList.
                btnRemoveRole.Enabled = !(RoleDefault.IsDefault(Str));
            }
            else
            {
                btnRemoveRole.Enabled = false;
            }
        }

        private void lstRoles_KeyDown(object sender, KeyEventArgs e)
        {
            if (lstRoles.SelectedItems == null || lstRoles.SelectedItems.Count == 0)
                return;

            ListViewItem Li = lstRoles.SelectedItems[0];
            IRole CIU = (IRole)Li.Tag;
            // Unlike the users handler, a role row with a null Tag is ignored before any key is
            // checked.
            if (CIU == null)
                return;

            try
            {
                if (e.KeyCode == Keys.Delete)
                {
                    // The default-role check is repeated for the Delete key for the same reason.
                    if (!RoleDefault.IsDefault(CIU.Name))
                    {
                        oXPortalManager.Manager.DeleteRole(CIU);
                        IsDirty = true;
                    }
                }
                else if (e.KeyCode == Keys.Return)
                {
                    // Return edits the selected role as a double click does.
                    lstRoles_DoubleClick(sender, e);
                }
            }
            catch (Exception Ex)
            {
                FireOnError(Ex);
            }
        }

        /// <summary>
        /// Called from the constructor, from the account event handlers and after an edit. The
        /// event handlers have no catch, so a failure during their refill goes back to the code
        /// that raised the event.
        /// </summary>
        void FillUsers()
        {
            IUserAccountCollection IAC = oXPortalManager.Manager.GetUserAccounts();
            // The list is cleared before refilling so repeated event-driven refreshes never
            // duplicate rows.
            lstUsers.Items.Clear();
            // If AddItemToList throws partway through, the rows added so far stay, because the
            // list was cleared before the loop.
            foreach (IUserAccount account in IAC)
            {
                AddItemToList(account);
            }
        }

        /// <summary>
        /// Mirrors FillUsers for roles: the list is cleared, then one row is added per role from
        /// GetRoles.
        /// </summary>
        void FillRoles()
        {
            IRoleCollection IAC = oXPortalManager.Manager.GetRoles();
            lstRoles.Items.Clear();
            foreach (IRole role in IAC)
            {
                AddRoleToList(role);
            }
        }

        /// <summary>
        /// Returns one past the highest ID in the tblRole data group, so a new role gets a number
        /// no existing row uses. For rows with IDs 1, 4 and 2 the result is 5. An empty table gives
        /// 0, and so does a missing model manager service. A failed read rethrows the service's
        /// exception to the caller.
        /// </summary>
        int GetRoleID()
        {
            // The service is looked up on every call. The explicit cast throws if the registered
            // object is of another type.
            PortalServices.IPortalModelManagerService PPS = (PortalServices.IPortalModelManagerService)PortalServices.oXPortalServices.Services.GetService(typeof(PortalServices.IPortalModelManagerService));
            if (PPS == null)
                return 0;

            int intMax = 0;

            // Only the ID column of each tblRole row is read.
            ServiceReturn<IDataGroup> SR = PPS.GetDataGroup("tblRole");
            if (SR.Sucess)
            {
                foreach (IDGRow ID in SR.Object.Rows)
                {
                    IDGRowItem ItemID = ID.Item("ID");
                    // Convert.ToInt32 throws if an ID value is not numeric. A null value becomes
                    // 0.
                    int RID = Convert.ToInt32(ItemID.Value);
                    // The test is ">=" rather than ">" so a row whose ID equals the running value
                    // still moves it past that ID. Rows may come in any order because only the
                    // maximum matters.
                    if (RID >= intMax)
                        intMax = RID + 1;
                }
            }
            else
            {
                throw SR.Exception;
            }

            // Trace with IDs 1, 4 and 2: 1 gives 2, 4 gives 5, and 2 is below 5 so it leaves 5.
            return intMax;
        }

        /// <summary>
        /// Builds one row with the account Name as item text and Active and Description as
        /// subitems, matching the column order Name, Active, Description. The account goes into Tag
        /// so the handlers can read it back.
        /// </summary>
        void AddItemToList(IUserAccount userAccount)
        {
            ListViewItem IT = new ListViewItem();
            // Index 0 is the single-user image in imageList1. Roles use index 1, so the image list
            // order must not change.
            IT.ImageIndex = 0;
            IT.Text = userAccount.Name;
            // Active is shown as its ToString text, which is not passed through the localized
            // strings.
            IT.SubItems.Add(userAccount.Active.ToString());
            // Description is dereferenced, so a null description throws here and aborts the fill.
            IT.SubItems.Add(userAccount.Description.ToString());
            IT.Tag = userAccount;
            lstUsers.Items.Add(IT);
        }

        void AddRoleToList(IRole role)
        {
            ListViewItem IT = new ListViewItem();
            // Index 1 is the roles image. The item text is the role Name, which
            // lstRoles_SelectedIndexChanged checks against RoleDefault.
            IT.ImageIndex = 1;
            IT.Text = role.Name;
            IT.SubItems.Add(role.Active.ToString());
            // As for accounts, a null Description throws here and aborts FillRoles partway.
            IT.SubItems.Add(role.Description.ToString());
            IT.Tag = role;
            lstRoles.Items.Add(IT);
        }


        #region private methodes
        /// <summary>
        /// Every handled error is shown in a modal box titled with the localized security caption.
        /// Processing does not continue after it.
        /// </summary>
        private void FireOnError(Exception Ex)
        {
            // MessageBox.Show blocks until the user closes the box. Only the exception's Message
            // is shown, not its type or stack trace.
            MessageBox.Show(Ex.Message, cydeNex.Language.GetString("STR_SECURITY"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        #endregion

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Detaching on dispose covers panels disposed without CloseContent. Otherwise the
            // manager's event delegates would keep referring to this panel.
            if (disposing)
                UnsubscribeManager();
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base class disposes the child controls after the manager handlers and components
            // are released.
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(oXSecurityIDE));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.tabSecurity = new System.Windows.Forms.TabControl();
            this.tabUsers = new System.Windows.Forms.TabPage();
            this.btnRemoveUser = new PortalBuilder.IDEControls.RibbonMenuButton();
            this.btnAddUser = new PortalBuilder.IDEControls.RibbonMenuButton();
            this.lstUsers = new System.Windows.Forms.ListView();
            this.clmName = new System.Windows.Forms.ColumnHeader();
            this.clmActive = new System.Windows.Forms.ColumnHeader();
            this.clmDescription = new System.Windows.Forms.ColumnHeader();
            this.tabRoles = new System.Windows.Forms.TabPage();
            this.btnRemoveRole = new PortalBuilder.IDEControls.RibbonMenuButton();
            this.btnAddRole = new PortalBuilder.IDEControls.RibbonMenuButton();
            this.lstRoles = new System.Windows.Forms.ListView();
            this.clmRName = new System.Windows.Forms.ColumnHeader();
            this.clmRActive = new System.Windows.Forms.ColumnHeader();
            this.clmRDescription = new System.Windows.Forms.ColumnHeader();
            this.tabSecurity.SuspendLayout();
            this.tabUsers.SuspendLayout();
            this.tabRoles.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "user_m.png");
            this.imageList1.Images.SetKeyName(1, "users.png");
            // 
            // tabSecurity
            // 
            this.tabSecurity.Controls.Add(this.tabUsers);
            this.tabSecurity.Controls.Add(this.tabRoles);
            this.tabSecurity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabSecurity.Location = new System.Drawing.Point(0, 0);
            this.tabSecurity.Name = "tabSecurity";
            this.tabSecurity.SelectedIndex = 0;
            this.tabSecurity.Size = new System.Drawing.Size(621, 509);
            this.tabSecurity.TabIndex = 2;
            // 
            // tabUsers
            // 
            this.tabUsers.BackColor = System.Drawing.Color.FromArgb(215, 215, 215);
            this.tabUsers.Controls.Add(this.btnRemoveUser);
            this.tabUsers.Controls.Add(this.btnAddUser);
            this.tabUsers.Controls.Add(this.lstUsers);
            this.tabUsers.Location = new System.Drawing.Point(4, 22);
            this.tabUsers.Name = "tabUsers";
            this.tabUsers.Padding = new System.Windows.Forms.Padding(3);
            this.tabUsers.Size = new System.Drawing.Size(613, 483);
            this.tabUsers.TabIndex = 0;
            this.tabUsers.Text = "Users";
            // 
            // btnRemoveUser
            // 
            this.btnRemoveUser.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRemoveUser.Arrow = PortalBuilder.IDEControls.RibbonMenuButton.e_arrow.none;
            this.btnRemoveUser.BackColor = System.Drawing.Color.Transparent;
            this.btnRemoveUser.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
            this.btnRemoveUser.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
            this.btnRemoveUser.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this.btnRemoveUser.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this.btnRemoveUser.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnRemoveUser.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.btnRemoveUser.Enabled = false;
            this.btnRemoveUser.FadingSpeed = 35;
            this.btnRemoveUser.FlatAppearance.BorderSize = 0;
            this.btnRemoveUser.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRemoveUser.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnRemoveUser.ForeColor = System.Drawing.Color.MidnightBlue;
            this.btnRemoveUser.GroupPos = PortalBuilder.IDEControls.RibbonMenuButton.e_groupPos.none;
            this.btnRemoveUser.Image = global::PortalBuilder.SecurityDesigner.Properties.Resources.Remove;
            this.btnRemoveUser.ImageLocation = PortalBuilder.IDEControls.RibbonMenuButton.e_imagelocation.right;
            this.btnRemoveUser.ImageOffset = 2;
            this.btnRemoveUser.IsPressed = false;
            this.btnRemoveUser.KeepPress = false;
            this.btnRemoveUser.Location = new System.Drawing.Point(110, 441);
            this.btnRemoveUser.MaxImageSize = new System.Drawing.Point(0, 0);
            this.btnRemoveUser.MenuPos = new System.Drawing.Point(0, 0);
            this.btnRemoveUser.Name = "btnRemoveUser";
            this.btnRemoveUser.Radius = 6;
            this.btnRemoveUser.ShowBase = PortalBuilder.IDEControls.RibbonMenuButton.e_showbase.never;
            this.btnRemoveUser.Size = new System.Drawing.Size(98, 32);
            this.btnRemoveUser.SplitButton = PortalBuilder.IDEControls.RibbonMenuButton.e_splitbutton.none;
            this.btnRemoveUser.SplitDistance = 0;
            this.btnRemoveUser.STR_ID = "STR_REMOVE_USER";
            this.btnRemoveUser.TabIndex = 2;
            this.btnRemoveUser.Text = "STR_REMOVE_USER";
            this.btnRemoveUser.Title = "";
            this.btnRemoveUser.UseVisualStyleBackColor = true;
            this.btnRemoveUser.Click += new System.EventHandler(this.btnRemoveUser_Click);
            // 
            // btnAddUser
            // 
            this.btnAddUser.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAddUser.Arrow = PortalBuilder.IDEControls.RibbonMenuButton.e_arrow.none;
            this.btnAddUser.BackColor = System.Drawing.Color.Transparent;
            this.btnAddUser.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
            this.btnAddUser.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
            this.btnAddUser.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this.btnAddUser.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this.btnAddUser.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnAddUser.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.btnAddUser.FadingSpeed = 35;
            this.btnAddUser.FlatAppearance.BorderSize = 0;
            this.btnAddUser.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAddUser.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnAddUser.ForeColor = System.Drawing.Color.MidnightBlue;
            this.btnAddUser.GroupPos = PortalBuilder.IDEControls.RibbonMenuButton.e_groupPos.none;
            this.btnAddUser.Image = global::PortalBuilder.SecurityDesigner.Properties.Resources.Add;
            this.btnAddUser.ImageLocation = PortalBuilder.IDEControls.RibbonMenuButton.e_imagelocation.right;
            this.btnAddUser.ImageOffset = 2;
            this.btnAddUser.IsPressed = false;
            this.btnAddUser.KeepPress = false;
            this.btnAddUser.Location = new System.Drawing.Point(6, 441);
            this.btnAddUser.MaxImageSize = new System.Drawing.Point(0, 0);
            this.btnAddUser.MenuPos = new System.Drawing.Point(0, 0);
            this.btnAddUser.Name = "btnAddUser";
            this.btnAddUser.Radius = 6;
            this.btnAddUser.ShowBase = PortalBuilder.IDEControls.RibbonMenuButton.e_showbase.never;
            this.btnAddUser.Size = new System.Drawing.Size(98, 32);
            this.btnAddUser.SplitButton = PortalBuilder.IDEControls.RibbonMenuButton.e_splitbutton.none;
            this.btnAddUser.SplitDistance = 0;
            this.btnAddUser.STR_ID = "STR_ADD_USER";
            this.btnAddUser.TabIndex = 1;
            this.btnAddUser.Text = "STR_ADD_USER";
            this.btnAddUser.Title = "";
            this.btnAddUser.UseVisualStyleBackColor = true;
            this.btnAddUser.Click += new System.EventHandler(this.btnAddUser_Click);
            // 
            // lstUsers
            // 
            this.lstUsers.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstUsers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.clmName,
            this.clmActive,
            this.clmDescription});
            this.lstUsers.FullRowSelect = true;
            this.lstUsers.GridLines = true;
            this.lstUsers.Location = new System.Drawing.Point(0, 0);
            this.lstUsers.MultiSelect = false;
            this.lstUsers.Name = "lstUsers";
            this.lstUsers.Size = new System.Drawing.Size(614, 435);
            this.lstUsers.TabIndex = 0;
            this.lstUsers.UseCompatibleStateImageBehavior = false;
            this.lstUsers.View = System.Windows.Forms.View.Details;
            this.lstUsers.SelectedIndexChanged += new System.EventHandler(this.lstUsers_SelectedIndexChanged);
            this.lstUsers.DoubleClick += new System.EventHandler(this.lstUsers_DoubleClick);
            this.lstUsers.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstUsers_KeyDown);
            // 
            // clmName
            // 
            this.clmName.Text = "Name";
            this.clmName.Width = 162;
            // 
            // clmActive
            // 
            this.clmActive.Text = "Active";
            this.clmActive.Width = 93;
            // 
            // clmDescription
            // 
            this.clmDescription.Text = "Description";
            this.clmDescription.Width = 339;
            // 
            // tabRoles
            // 
            this.tabRoles.BackColor = System.Drawing.Color.FromArgb(215, 215, 215);
            this.tabRoles.Controls.Add(this.btnRemoveRole);
            this.tabRoles.Controls.Add(this.btnAddRole);
            this.tabRoles.Controls.Add(this.lstRoles);
            this.tabRoles.Location = new System.Drawing.Point(4, 22);
            this.tabRoles.Name = "tabRoles";
            this.tabRoles.Padding = new System.Windows.Forms.Padding(3);
            this.tabRoles.Size = new System.Drawing.Size(613, 483);
            this.tabRoles.TabIndex = 1;
            this.tabRoles.Text = "Roles";
            // 
            // btnRemoveRole
            // 
            this.btnRemoveRole.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRemoveRole.Arrow = PortalBuilder.IDEControls.RibbonMenuButton.e_arrow.none;
            this.btnRemoveRole.BackColor = System.Drawing.Color.Transparent;
            this.btnRemoveRole.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
            this.btnRemoveRole.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
            this.btnRemoveRole.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this.btnRemoveRole.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this.btnRemoveRole.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnRemoveRole.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.btnRemoveRole.Enabled = false;
            this.btnRemoveRole.FadingSpeed = 35;
            this.btnRemoveRole.FlatAppearance.BorderSize = 0;
            this.btnRemoveRole.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRemoveRole.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnRemoveRole.ForeColor = System.Drawing.Color.MidnightBlue;
            this.btnRemoveRole.GroupPos = PortalBuilder.IDEControls.RibbonMenuButton.e_groupPos.none;
            this.btnRemoveRole.Image = global::PortalBuilder.SecurityDesigner.Properties.Resources.Remove;
            this.btnRemoveRole.ImageLocation = PortalBuilder.IDEControls.RibbonMenuButton.e_imagelocation.right;
            this.btnRemoveRole.ImageOffset = 2;
            this.btnRemoveRole.IsPressed = false;
            this.btnRemoveRole.KeepPress = false;
            this.btnRemoveRole.Location = new System.Drawing.Point(110, 441);
            this.btnRemoveRole.MaxImageSize = new System.Drawing.Point(0, 0);
            this.btnRemoveRole.MenuPos = new System.Drawing.Point(0, 0);
            this.btnRemoveRole.Name = "btnRemoveRole";
            this.btnRemoveRole.Radius = 6;
            this.btnRemoveRole.ShowBase = PortalBuilder.IDEControls.RibbonMenuButton.e_showbase.never;
            this.btnRemoveRole.Size = new System.Drawing.Size(98, 32);
            this.btnRemoveRole.SplitButton = PortalBuilder.IDEControls.RibbonMenuButton.e_splitbutton.none;
            this.btnRemoveRole.SplitDistance = 0;
            this.btnRemoveRole.STR_ID = "STR_REMOVE_USER";
            this.btnRemoveRole.TabIndex = 4;
            this.btnRemoveRole.Text = "STR_REMOVE_USER";
            this.btnRemoveRole.Title = "";
            this.btnRemoveRole.UseVisualStyleBackColor = true;
            this.btnRemoveRole.Click += new System.EventHandler(this.btnRemoveRole_Click);
            // 
            // btnAddRole
            // 
            this.btnAddRole.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAddRole.Arrow = PortalBuilder.IDEControls.RibbonMenuButton.e_arrow.none;
            this.btnAddRole.BackColor = System.Drawing.Color.Transparent;
            this.btnAddRole.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
            this.btnAddRole.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
            this.btnAddRole.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this.btnAddRole.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this.btnAddRole.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnAddRole.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.btnAddRole.FadingSpeed = 35;
            this.btnAddRole.FlatAppearance.BorderSize = 0;
            this.btnAddRole.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAddRole.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnAddRole.ForeColor = System.Drawing.Color.MidnightBlue;
            this.btnAddRole.GroupPos = PortalBuilder.IDEControls.RibbonMenuButton.e_groupPos.none;
            this.btnAddRole.Image = global::PortalBuilder.SecurityDesigner.Properties.Resources.Add;
            this.btnAddRole.ImageLocation = PortalBuilder.IDEControls.RibbonMenuButton.e_imagelocation.right;
            this.btnAddRole.ImageOffset = 2;
            this.btnAddRole.IsPressed = false;
            this.btnAddRole.KeepPress = false;
            this.btnAddRole.Location = new System.Drawing.Point(6, 441);
            this.btnAddRole.MaxImageSize = new System.Drawing.Point(0, 0);
            this.btnAddRole.MenuPos = new System.Drawing.Point(0, 0);
            this.btnAddRole.Name = "btnAddRole";
            this.btnAddRole.Radius = 6;
            this.btnAddRole.ShowBase = PortalBuilder.IDEControls.RibbonMenuButton.e_showbase.never;
            this.btnAddRole.Size = new System.Drawing.Size(98, 32);
            this.btnAddRole.SplitButton = PortalBuilder.IDEControls.RibbonMenuButton.e_splitbutton.none;
            this.btnAddRole.SplitDistance = 0;
            this.btnAddRole.STR_ID = "STR_ADD_USER";
            this.btnAddRole.TabIndex = 3;
            this.btnAddRole.Text = "STR_ADD_USER";
            this.btnAddRole.Title = "";
            this.btnAddRole.UseVisualStyleBackColor = true;
            this.btnAddRole.Click += new System.EventHandler(this.btnAddRole_Click);
            // 
            // lstRoles
            // 
            this.lstRoles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstRoles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.clmRName,
            this.clmRActive,
            this.clmRDescription});
            this.lstRoles.FullRowSelect = true;
            this.lstRoles.GridLines = true;
            this.lstRoles.Location = new System.Drawing.Point(0, 0);
            this.lstRoles.MultiSelect = false;
            this.lstRoles.Name = "lstRoles";
            this.lstRoles.Size = new System.Drawing.Size(613, 433);
            this.lstRoles.TabIndex = 0;
            this.lstRoles.UseCompatibleStateImageBehavior = false;
            this.lstRoles.View = System.Windows.Forms.View.Details;
            this.lstRoles.SelectedIndexChanged += new System.EventHandler(this.lstRoles_SelectedIndexChanged);
            this.lstRoles.DoubleClick += new System.EventHandler(this.lstRoles_DoubleClick);
            this.lstRoles.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstRoles_KeyDown);
            // 
            // clmRName
            // 
            this.clmRName.Text = "Name";
            this.clmRName.Width = 162;
            // 
            // clmRActive
            // 
            this.clmRActive.Text = "Active";
            this.clmRActive.Width = 93;
            // 
            // clmRDescription
            // 
            this.clmRDescription.Text = "Description";
            this.clmRDescription.Width = 341;
            // 
            // oXSecurityIDE
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(215)))));
            this.Controls.Add(this.tabSecurity);
            this.Name = "oXSecurityIDE";
            this.Size = new System.Drawing.Size(621, 509);
            this.tabSecurity.ResumeLayout(false);
            this.tabUsers.ResumeLayout(false);
            this.tabRoles.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
