/*
 * Hosts a two-tab editor for an organization model: one tree lists organization units and one
 * lists user accounts, and selecting a node loads a matching editor control into the right-hand
 * panel of its split container. Setting Model builds both trees. Add, remove and context-menu
 * actions go through oXPortalManager.Manager and then rebuild the affected trees from scratch.
 * Each rebuild replaces the root node fields that the click and select handlers compare against by
 * reference. The portal manager's account events also trigger full rebuilds, and the Dispose
 * override in the designer part unsubscribes them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using PortalBuilder;
using PortalBuilder.Base;
using PortalBuilder.Model;
using PortalBuilder.OrganizationDesigner.Controls;
using PortalBuilder.IDE;

namespace PortalBuilder.OrganizationDesigner
{
    public partial class oXOrganizationIDEEx : UserControl, IOrganizationModelDesigner
    {
        #region Private Members

        /// <summary>
        /// Set only through the IsDirty property, so every change raises DirtyChanged.
        /// </summary>
        private bool m_IsDirty = false;
        private IWorkspaceWindow m_WorkspaceWindow = null;
        private IBaseModel m_ModelOrganization = null;
        /// <summary>
        /// Root of the unit tree, replaced on every CreateOrganizationTree call; handlers detect
        /// the root by reference against this field.
        /// </summary>
        private System.Windows.Forms.TreeNode m_OrganizationTreeNode = null;
        /// <summary>
        /// Remembers which unit node was right-clicked, so cmUnitOpen_ItemClicked knows what Open
        /// or Delete applies to; it is cleared after the menu item is handled.
        /// </summary>
        private System.Windows.Forms.TreeNode m_RightClickedUnitNode = null;

        
        /// <summary>
        /// Root of the account tree, replaced on every CreatePersonsTree call and compared by
        /// reference like m_OrganizationTreeNode.
        /// </summary>
        private System.Windows.Forms.TreeNode m_PersonsTreeNode = null;
        /// <summary>
        /// Node whose context menu is open in the account tree; it is never the root, because the
        /// root gets no menu.
        /// </summary>
        private System.Windows.Forms.TreeNode m_RightClickAccountNode = null;
        #endregion

        public oXOrganizationIDEEx()
        {
            // Must run first, because the statements below set properties on controls it creates.
            InitializeComponent();
            this.Dock = DockStyle.Fill;

            // Apply Language Settings
            this.tabOrganization.Text = cydeNex.Language.GetString("STR_ORGANIZATION_UNITS");
            this.tabEmployees.Text = cydeNex.Language.GetString("STR_PERSONS");
            this.tsbAddUnit.ToolTipText = cydeNex.Language.GetString("STR_ADD_ORG_UNIT");
            this.tsbRemoveUnit.ToolTipText = cydeNex.Language.GetString("STR_REMOVE_ORG_UNIT");
            this.cmiUnitOpen.Text = cydeNex.Language.GetString("STR_OPEN");
            this.cmiDelete.Text = cydeNex.Language.GetString("STR_DELETE");
            this.tsbAddPerson.ToolTipText = cydeNex.Language.GetString("STR_ADD_USER_ACCOUNT");
            this.tsbRemovePerson.ToolTipText = cydeNex.Language.GetString("STR_DELETE_USER_ACCOUNT");
            this.cmiAccountOpen.Text = cydeNex.Language.GetString("STR_OPEN");
            this.cmiAccountDelete.Text = cydeNex.Language.GetString("STR_DELETE");



            // Hook events
            oXPortalManager.Manager.AccountAdded += new PortalBuilder.PortalManager.AccountChangeDelegate(Manager_AccountAdded);
            // These subscriptions keep both trees in step with account changes made anywhere
            // through the manager; Dispose removes them again.
            oXPortalManager.Manager.AccountDeleted += new PortalBuilder.PortalManager.AccountChangeDelegate(Manager_AccountDeleted);
        }

        private void ShowError(Exception Ex)
        {
            MessageBox.Show(Ex.ToString());
        }

        private void CreateOrganizationTree()
        {
            // Clearing discards the old root, so m_OrganizationTreeNode is reassigned below before
            // any handler compares against it.
            trOrganization.Nodes.Clear();
            // Create Root Node
            m_OrganizationTreeNode = new System.Windows.Forms.TreeNode();
            m_OrganizationTreeNode.Text = cydeNex.Language.GetString("STR_ORGANIZATION");
            m_OrganizationTreeNode.Name = "root";
            // Index 0 of imageList2 is "Organisation.png" and index 1 is "Organisation unit.png";
            // units below use index 1.
            m_OrganizationTreeNode.ImageIndex =0;
            m_OrganizationTreeNode.SelectedImageIndex = 0;
            trOrganization.Nodes.Add(m_OrganizationTreeNode);
            //Get Organization Units
            if (m_ModelOrganization == null)
                return;
            PortalBuilder.Model.IOrganizationModel organizationModel = m_ModelOrganization as IOrganizationModel;
            foreach (IOrganizationUnit unit in organizationModel.OrganizationUnits)
            {
                TreeNode node = new TreeNode();
                node.Text = unit.Name;
                // The unit object itself is kept in Tag; GetTreeNodeByUnit and the remove handlers
                // read it back from there.
                node.Tag = unit;
                node.ImageIndex = 1;
                node.SelectedImageIndex = 1;
                m_OrganizationTreeNode.Nodes.Add(node);
            }
            // Selecting the new root raises AfterSelect, so the right panel is rebuilt to show the
            // organization editor after every rebuild.
            trOrganization.SelectedNode = m_OrganizationTreeNode;
            trOrganization.ExpandAll();
        }

        private void CreatePersonsTree()
        {
            trPersons.Nodes.Clear();
            // Create Root Node
            m_PersonsTreeNode = new System.Windows.Forms.TreeNode();
            m_PersonsTreeNode.Text = cydeNex.Language.GetString("STR_USER_ACCOUNTS");
            m_PersonsTreeNode.Name = "root";
            // Index 0 of imageList1 is "users.png" for the root; accounts below use index 1,
            // "user_m.png".
            m_PersonsTreeNode.ImageIndex = 0;
            m_PersonsTreeNode.SelectedImageIndex = 0;
            trPersons.Nodes.Add(m_PersonsTreeNode);
            //Get Accounts
            IUserAccountCollection accounts = oXPortalManager.Manager.GetUserAccounts();
            foreach (IUserAccount account in accounts)
            {
                TreeNode node = new TreeNode();
                node.Text = account.Name;
                node.Tag = account;
                node.ImageIndex = 1;
                node.SelectedImageIndex = 1;
                m_PersonsTreeNode.Nodes.Add(node);
            }
            // Raises trPersons_AfterSelect for the root, which leaves the account detail panel
            // empty.
            trPersons.SelectedNode = m_PersonsTreeNode;
            trPersons.ExpandAll();
        }

        /// <summary>
        /// Keeps a unit's tree label in line with its name; if the unit is not in the tree, nothing
        /// happens.
        /// </summary>
        public void OnUnitChangedName(IOrganizationUnit Unit)
        {
            TreeNode node =  GetTreeNodeByUnit(Unit);
            if (node != null)
                node.Text = Unit.Name;
        }

        /// <summary>
        /// Looks only at the direct children of the root and matches Tag by reference, so a
        /// different object with equal data is not found and null is returned.
        /// </summary>
        private TreeNode GetTreeNodeByUnit(IOrganizationUnit Unit)
        {
            foreach (TreeNode node in m_OrganizationTreeNode.Nodes)
            {
                if (node.Tag == Unit)
                    return node;
            }
            return null;
        }

        #region IModelDesigner Members

        public  PortalBuilder.Model.IBaseModel Model
        {
            get
            {
                return m_ModelOrganization;
            }
            set
            {
                // A null value is still stored before the throw, so the getter then returns null;
                // the catch turns the failure into a message box, and neither tree is rebuilt.
                try
                {
                    m_ModelOrganization = value;
                    if (m_ModelOrganization == null)
                        throw new NullReferenceException();
                    CreateOrganizationTree();
                    CreatePersonsTree();
                }
                catch (Exception ex)
                {
                    ShowError(ex);
                }
            }

        }

        #endregion

        #region IModelDesigner Members

        public string ModelType
        {
            get { return "OrganizationDesigner"; }
        }

        #endregion

        #region IModelDesigner Members


        /// <summary>
        /// Every Allow property here returns false, and the matching action methods below throw
        /// when called.
        /// </summary>
        public bool AllowUndo
        {
            get { return false; }
        }

        public bool Undo()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool AllowRedo
        {
            get { return false; }
        }

        public bool Redo()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool AllowCut
        {
            get { return false; }
        }

        public bool Cut()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool AllowCopy
        {
            get { return false; }
        }

        public bool Copy()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool AllowPaste
        {
            get { return false; }
        }

        public bool Paste()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool AllowDelete
        {
            get { return false; }
        }

        public bool Delete()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Persists nothing in this class; it only clears IsDirty, which raises DirtyChanged.
        /// </summary>
        public bool Save()
        {
            IsDirty = false;
            return true;
        }

        /// <summary>
        /// Always reads as null; assigned values are ignored.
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

        public event System.ComponentModel.CancelEventHandler Saving;

        public event EventHandler Saved;

        #endregion

        #region IWindowContent Members

        public System.Windows.Forms.Control Control
        {
            get { return this; }
        }

        public IWorkspaceWindow WorkspaceWindow
        {
            get
            {
                return m_WorkspaceWindow;
            }
            // Setting a window also sets its title to the localized organization label.
            set
            {
                m_WorkspaceWindow = value;
                OnWorkspaceWindowChanged();
            }
        }

        public bool IsDirty
        {
            get
            {
                return m_IsDirty;
            }
            // Raises DirtyChanged on every assignment, even when the value does not change.
            set
            {
                m_IsDirty = value;
                OnIsDirtyChanged();
            }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public bool IsViewOnly
        {
            get { return false; }
        }

        public event EventHandler DirtyChanged;

        public bool CloseContent()
        {
            return true;
        }

        private void OnWorkspaceWindowChanged()
        {
            if (WorkspaceWindow != null)
                WorkspaceWindow.Title = cydeNex.Language.GetString("STR_ORGANIZATION");
        }
        private void OnIsDirtyChanged()
        {
            if(this.DirtyChanged != null)
                DirtyChanged(this,EventArgs.Empty);
        }
        
        #endregion

        private void trOrganization_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                // Disposing a child control also removes it from Panel2.Controls, so the count
                // falls to zero and the loop ends; this clears the previous editor before a new
                // one is added.
                while (this.splitContainer1.Panel2.Controls.Count > 0)
                    this.splitContainer1.Panel2.Controls[0].Dispose();
                // The root opens the organization editor; any other node with a Tag opens a unit
                // editor. A node without a Tag leaves the panel empty.
                if (e.Node == m_OrganizationTreeNode)
                {
                    this.splitContainer1.Panel2.Controls.Add(new PortalBuilder.OrganizationDesigner.Controls.ucOrganization(((IOrganizationModel)m_ModelOrganization).Organization,this));
                }
                else
                {
                    if (e.Node.Tag != null)
                    {
                        IOrganizationUnit unit = e.Node.Tag as IOrganizationUnit;
                        this.splitContainer1.Panel2.Controls.Add(new PortalBuilder.OrganizationDesigner.Controls.ucOrganizationUnit(unit, this));
                    }
                }
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
        }

        private void tsbAddUnit_Click(object sender, EventArgs e)
        {
            try
            {
                frmAddOrgUnit frmUnit = new frmAddOrgUnit();
                // The add form is shown through the workspace dialog service; frmUnit.Unit is read
                // only after the user confirms with OK.
                IWorkspaceDialog dialog =  oXWorkSpace.WorkSpace.CreateDialog(frmUnit);
                if (dialog.ShowWorkspaceDialog() == DialogResult.OK)
                {
                    oXPortalManager.Manager.AddOrganizationUnit(frmUnit.Unit);
                    // Rebuilding selects the root again, so the right panel switches to the
                    // organization editor.
                    CreateOrganizationTree();
                    this.IsDirty = true;
                }
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
        }

        private void tsbRemoveUnit_Click(object sender, EventArgs e)
        {
            try
            {
                // Nothing happens when no node is selected or when the selected node is the root,
                // because the root is not a unit.
                if (trOrganization.SelectedNode == null)
                    return;
                if (trOrganization.SelectedNode == m_OrganizationTreeNode)
                    return;
                IOrganizationUnit unit = trOrganization.SelectedNode.Tag as IOrganizationUnit;
                oXPortalManager.Manager.RemoveOrganizationUnit(unit);
                IsDirty = true;
                CreateOrganizationTree();
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
        }

        private void trOrganization_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Only a right click opens the menu; left clicks are left to AfterSelect.
            if (e.Button == MouseButtons.Right)
            {
                // For the root only "Open" is offered; the separator and Delete are hidden,
                // because the root cannot be removed.
                if (e.Node == m_OrganizationTreeNode)
                {
                    cmiUnitSeparator.Visible = false;
                    cmiDelete.Visible = false;
                }
                else
                {
                    cmiUnitSeparator.Visible = true;
                    cmiDelete.Visible = true;
                }
                // e.Location is in tree coordinates, while ContextMenuStrip.Show(Point) takes
                // screen coordinates.
                Point p = trOrganization.PointToScreen(e.Location);
                cmUnitOpen.Show(p);
                m_RightClickedUnitNode = e.Node;
            }
        }

        private void cmUnitOpen_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (m_RightClickedUnitNode == null)
                return;
            // Open works by selecting the stored node, which raises trOrganization_AfterSelect to
            // load its editor.
            if(e.ClickedItem == cmiUnitOpen)
            {
                trOrganization.SelectedNode = m_RightClickedUnitNode;
            }
            else if (e.ClickedItem == cmiDelete)
            {
                // Repeats the root check as a second guard, even though Delete is hidden for the
                // root.
                if(m_RightClickedUnitNode == m_OrganizationTreeNode)
                    return;
                IOrganizationUnit unit = m_RightClickedUnitNode.Tag as IOrganizationUnit;
                oXPortalManager.Manager.RemoveOrganizationUnit(unit);
                IsDirty = true;
                CreateOrganizationTree();
            }
            m_RightClickedUnitNode = null;
        }

        private void tsbAddPerson_Click(object sender, EventArgs e)
        {
            // The account is created by running a command through the factory; the tree is rebuilt
            // only when that call returns an IUserAccount.
            IUserAccount account = tellaRio.Factory.ExecudeCommand(@"IDE\UserAccount\New\",null) as IUserAccount;
            if (account != null)
            {
                CreatePersonsTree();
            }
        }

        private void tsbRemovePerson_Click(object sender, EventArgs e)
        {
            if (this.trPersons.SelectedNode != null)
            {
                if (this.trPersons.SelectedNode == m_PersonsTreeNode)
                    return;
                if (this.trPersons.SelectedNode.Tag == null)
                    return;
                IUserAccount account = trPersons.SelectedNode.Tag as IUserAccount;
                // UserID is stored as a string and must parse as an integer; int.Parse throws
                // otherwise, and this handler has no catch. Both trees are rebuilt afterward, but
                // IsDirty is not set.
                oXPortalManager.Manager.DeleteUserAccount(int.Parse(account.UserID));
                CreateOrganizationTree();
                CreatePersonsTree();
            }
        }

        private void trPersons_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                while (this.splitContainer2.Panel2.Controls.Count > 0)
                    this.splitContainer2.Panel2.Controls[0].Dispose();
                // The root has no editor, so selecting it leaves the panel empty once the old
                // editor has been disposed.
                if (e.Node != m_PersonsTreeNode)
                {
                    if (e.Node.Tag != null)
                    {
                        IUserAccount account = e.Node.Tag as IUserAccount;
                        // The person editor takes the numeric account ID rather than the account
                        // object, so UserID must parse as an integer here as well.
                        this.splitContainer2.Panel2.Controls.Add(new PortalBuilder.OrganizationDesigner.Controls.ucPerson(int.Parse(account.UserID), this));
                    }
                }
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
        }

        private void trPersons_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // The root gets no context menu, so m_RightClickAccountNode is never the root.
                if (e.Node == m_PersonsTreeNode)
                    return;
                Point p = trPersons.PointToScreen(e.Location);
                cmAccounts.Show(p);
                m_RightClickAccountNode = e.Node; 
            }
        }

        private void cmAccounts_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (m_RightClickAccountNode == null)
                return;
            if (e.ClickedItem == cmiAccountOpen)
            {
                trPersons.SelectedNode = m_RightClickAccountNode;
            }
            else if (e.ClickedItem == cmiAccountDelete)
            {
                // No root check is needed here, because the menu is never opened for the root.
                IUserAccount account = m_RightClickAccountNode.Tag as IUserAccount;
                oXPortalManager.Manager.DeleteUserAccount(int.Parse(account.UserID));
                CreateOrganizationTree();
                CreatePersonsTree();
            }
            m_RightClickAccountNode = null;
        }

        /// <summary>
        /// Called by the portal manager after an account is deleted; the argument is not used, and
        /// both trees are rebuilt in full.
        /// </summary>
        private void Manager_AccountDeleted(IUserAccount Account)
        {
            CreateOrganizationTree();
            CreatePersonsTree();
        }

        /// <summary>
        /// Called by the portal manager after an account is added; the argument is not used, and
        /// both trees are rebuilt in full.
        /// </summary>
        private void Manager_AccountAdded(IUserAccount Account)
        {
            CreateOrganizationTree();
            CreatePersonsTree();
        }

    }
}
