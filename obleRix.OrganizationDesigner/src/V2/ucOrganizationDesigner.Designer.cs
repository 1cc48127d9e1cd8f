using System;
using System.Windows.Forms;
using PortalBuilder.IDE;
using PortalBuilder.OrganizationDesigner.Controls;
namespace PortalBuilder.OrganizationDesigner.V2
{
    public class ucOrganizationDesigner : System.Windows.Forms.UserControl, IOrganizationModelDesigner
    {

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private bool m_IsDirty = false;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                oXPortalManager.Manager.AccountAdded -= new PortalBuilder.PortalManager.AccountChangeDelegate(Manager_AccountAdded);
                oXPortalManager.Manager.AccountDeleted -= new PortalBuilder.PortalManager.AccountChangeDelegate(Manager_AccountDeleted);
                oXPortalManager.Manager.OrganizationUnitRemoved -= new PortalBuilder.PortalManager.OrganizationUnitDelegate(Manager_OrganizationUnitRemoved);
                oXPortalManager.Manager.OrganizationUnitAdded -= new PortalBuilder.PortalManager.OrganizationUnitDelegate(Manager_OrganizationUnitAdded);
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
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
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabOrganization = new System.Windows.Forms.TabPage();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbAddUnit = new System.Windows.Forms.ToolStripButton();
            this.tsbRemoveUnit = new System.Windows.Forms.ToolStripButton();
            this.tabEmployees = new System.Windows.Forms.TabPage();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.cmUnitOpen = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmiUnitOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiUnitSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.cmiDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.trPersons = new System.Windows.Forms.TreeView();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.tsbAddPerson = new System.Windows.Forms.ToolStripButton();
            this.tsbRemovePerson = new System.Windows.Forms.ToolStripButton();
            this.cmAccounts = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmiAccountOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.cmiAccountDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.tabControl1.SuspendLayout();
            this.tabOrganization.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.tabEmployees.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.cmUnitOpen.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.cmAccounts.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabOrganization);
            this.tabControl1.Controls.Add(this.tabEmployees);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(787, 603);
            this.tabControl1.TabIndex = 1;

            // 
            // tabOrganization
            // 
            this.tabOrganization.AutoScroll = true;
            this.tabOrganization.Controls.Add(this.splitContainer1);
            this.tabOrganization.Location = new System.Drawing.Point(4, 22);
            this.tabOrganization.Name = "tabOrganization";
            this.tabOrganization.Padding = new System.Windows.Forms.Padding(3);
            this.tabOrganization.Size = new System.Drawing.Size(779, 577);
            this.tabOrganization.TabIndex = 0;
            this.tabOrganization.Text = "Organization";
            this.tabOrganization.UseVisualStyleBackColor = true;
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(215)))));
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(3, 3);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.toolStrip1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.AutoScroll = true;
            this.splitContainer1.Size = new System.Drawing.Size(773, 571);
            this.splitContainer1.SplitterDistance = 184;
            this.splitContainer1.TabIndex = 0;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbAddUnit,
            this.tsbRemoveUnit});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(184, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsbAddUnit
            // 
            this.tsbAddUnit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbAddUnit.Image = global::PortalBuilder.OrganizationDesigner.Properties.Resources.Add;
            this.tsbAddUnit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAddUnit.Name = "tsbAddUnit";
            this.tsbAddUnit.Size = new System.Drawing.Size(23, 22);
            this.tsbAddUnit.Text = "toolStripButton1";
            this.tsbAddUnit.Click += new System.EventHandler(this.tsbAddUnit_Click);
            // 
            // tsbRemoveUnit
            // 
            this.tsbRemoveUnit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbRemoveUnit.Image = global::PortalBuilder.OrganizationDesigner.Properties.Resources.Remove;
            this.tsbRemoveUnit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRemoveUnit.Name = "tsbRemoveUnit";
            this.tsbRemoveUnit.Size = new System.Drawing.Size(23, 22);
            this.tsbRemoveUnit.Text = "toolStripButton1";
            this.tsbRemoveUnit.Click += new System.EventHandler(this.tsbRemoveUnit_Click);
            // 
            // tabEmployees
            // 
            this.tabEmployees.Controls.Add(this.splitContainer2);
            this.tabEmployees.Location = new System.Drawing.Point(4, 22);
            this.tabEmployees.Name = "tabEmployees";
            this.tabEmployees.Padding = new System.Windows.Forms.Padding(3);
            this.tabEmployees.Size = new System.Drawing.Size(779, 577);
            this.tabEmployees.TabIndex = 1;
            this.tabEmployees.Text = "Employees";
            this.tabEmployees.UseVisualStyleBackColor = true;
            // 
            // splitContainer2
            // 
            this.splitContainer2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(215)))));
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(3, 3);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(215)))));
            this.splitContainer2.Panel1.Controls.Add(this.toolStrip2);
            this.splitContainer2.Panel1.Controls.Add(this.trPersons);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(215)))));
            this.splitContainer2.Size = new System.Drawing.Size(773, 571);
            this.splitContainer2.SplitterDistance = 184;
            this.splitContainer2.TabIndex = 0;
            // 
            // cmUnitOpen
            // 
            this.cmUnitOpen.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmiUnitOpen,
            this.cmiUnitSeparator,
            this.cmiDelete});
            this.cmUnitOpen.Name = "cmUnitOpen";
            this.cmUnitOpen.Size = new System.Drawing.Size(117, 54);
            this.cmUnitOpen.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.cmUnitOpen_ItemClicked);
            // 
            // cmiUnitOpen
            // 
            this.cmiUnitOpen.Name = "cmiUnitOpen";
            this.cmiUnitOpen.Size = new System.Drawing.Size(116, 22);
            this.cmiUnitOpen.Text = "&Open";
            // 
            // cmiUnitSeparator
            // 
            this.cmiUnitSeparator.Name = "cmiUnitSeparator";
            this.cmiUnitSeparator.Size = new System.Drawing.Size(113, 6);
            // 
            // cmiDelete
            // 
            this.cmiDelete.Name = "cmiDelete";
            this.cmiDelete.Size = new System.Drawing.Size(116, 22);
            this.cmiDelete.Text = "&Delete";
            // 
            // trPersons
            // 
            this.trPersons.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.trPersons.HideSelection = false;
            this.trPersons.Location = new System.Drawing.Point(0, 25);
            this.trPersons.Name = "trPersons";
            this.trPersons.Size = new System.Drawing.Size(184, 546);
            this.trPersons.TabIndex = 2;
            this.trPersons.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.trPersons_AfterSelect);
            this.trPersons.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.trPersons_NodeMouseClick);
            // 
            // toolStrip2
            // 
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbAddPerson,
            this.tsbRemovePerson});
            this.toolStrip2.Location = new System.Drawing.Point(0, 0);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(184, 25);
            this.toolStrip2.TabIndex = 6;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // tsbAddPerson
            // 
            this.tsbAddPerson.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbAddPerson.Image = global::PortalBuilder.OrganizationDesigner.Properties.Resources.Add;
            this.tsbAddPerson.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAddPerson.Name = "tsbAddPerson";
            this.tsbAddPerson.Size = new System.Drawing.Size(23, 22);
            this.tsbAddPerson.Text = "toolStripButton1";
            this.tsbAddPerson.Click += new System.EventHandler(this.tsbAddPerson_Click);
            // 
            // tsbRemovePerson
            // 
            this.tsbRemovePerson.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbRemovePerson.Image = global::PortalBuilder.OrganizationDesigner.Properties.Resources.Remove;
            this.tsbRemovePerson.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRemovePerson.Name = "tsbRemovePerson";
            this.tsbRemovePerson.Size = new System.Drawing.Size(23, 22);
            this.tsbRemovePerson.Text = "toolStripButton1";
            this.tsbRemovePerson.Click += new System.EventHandler(this.tsbRemovePerson_Click);
            // 
            // cmAccounts
            // 
            this.cmAccounts.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmiAccountOpen,
            this.toolStripSeparator1,
            this.cmiAccountDelete});
            this.cmAccounts.Name = "cmAccounts";
            this.cmAccounts.Size = new System.Drawing.Size(180, 76);
            this.cmAccounts.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.cmAccounts_ItemClicked);
            // 
            // cmiAccountOpen
            // 
            this.cmiAccountOpen.Name = "cmiAccountOpen";
            this.cmiAccountOpen.Size = new System.Drawing.Size(179, 22);
            this.cmiAccountOpen.Text = "toolStripMenuItem1";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(176, 6);
            // 
            // cmiAccountDelete
            // 
            this.cmiAccountDelete.Name = "cmiAccountDelete";
            this.cmiAccountDelete.Size = new System.Drawing.Size(179, 22);
            this.cmiAccountDelete.Text = "toolStripMenuItem1";
            // 
            // ucOrganizationDesigner
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(215)))));
            this.Controls.Add(this.tabControl1);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Name = "ucOrganizationDesigner";
            this.Size = new System.Drawing.Size(787, 603);
            this.tabControl1.ResumeLayout(false);
            this.tabOrganization.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.tabEmployees.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.ResumeLayout(false);
            this.cmUnitOpen.ResumeLayout(false);
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.cmAccounts.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabOrganization;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsbAddUnit;
        private System.Windows.Forms.ToolStripButton tsbRemoveUnit;
        private System.Windows.Forms.TabPage tabEmployees;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.ContextMenuStrip cmUnitOpen;
        private System.Windows.Forms.ToolStripMenuItem cmiUnitOpen;
        private System.Windows.Forms.ToolStripSeparator cmiUnitSeparator;
        private System.Windows.Forms.ToolStripMenuItem cmiDelete;
        private System.Windows.Forms.TreeView trPersons;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripButton tsbAddPerson;
        private System.Windows.Forms.ToolStripButton tsbRemovePerson;
        private System.Windows.Forms.ContextMenuStrip cmAccounts;
        private System.Windows.Forms.ToolStripMenuItem cmiAccountOpen;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem cmiAccountDelete;

        #endregion

        public ucOrganizationDesigner()
        {
            InitializeComponent();

            this.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabOrganization.Text = cydeNex.Language.GetString("STR_ORGANIZATION_UNITS");
            this.tabEmployees.Text = cydeNex.Language.GetString("STR_PERSONS");
            this.tsbAddUnit.ToolTipText = cydeNex.Language.GetString("STR_ADD_ORG_UNIT");
            this.tsbRemoveUnit.ToolTipText = cydeNex.Language.GetString("STR_REMOVE_ORG_UNIT");
            this.cmiUnitOpen.Text = cydeNex.Language.GetString("STR_ADD_ORG_UNIT");
            this.cmiDelete.Text = cydeNex.Language.GetString("STR_REMOVE_ORG_UNIT");
            this.tsbAddPerson.ToolTipText = cydeNex.Language.GetString("STR_ADD_USER_ACCOUNT");
            this.tsbRemovePerson.ToolTipText = cydeNex.Language.GetString("STR_DELETE_USER_ACCOUNT");
            this.cmiAccountOpen.Text = cydeNex.Language.GetString("STR_ADD_USER_ACCOUNT");
            this.cmiAccountDelete.Text = cydeNex.Language.GetString("STR_DELETE_USER_ACCOUNT");

            oXPortalManager.Manager.AccountAdded +=new PortalBuilder.PortalManager.AccountChangeDelegate(Manager_AccountAdded);
            oXPortalManager.Manager.AccountDeleted += new PortalBuilder.PortalManager.AccountChangeDelegate(Manager_AccountDeleted);
            
            oXPortalManager.Manager.OrganizationUnitRemoved += new PortalBuilder.PortalManager.OrganizationUnitDelegate(Manager_OrganizationUnitRemoved);
            oXPortalManager.Manager.OrganizationUnitAdded += new PortalBuilder.PortalManager.OrganizationUnitDelegate(Manager_OrganizationUnitAdded);
            
            m_OrganizationTree = new OrganizationTree(oXPortalManager.Manager.Portal.OrganizationModel);
            this.splitContainer1.Panel1.Controls.Add(m_OrganizationTree);
            m_OrganizationTree.BringToFront();
            m_OrganizationTree.AfterSelect +=new TreeViewEventHandler(m_OrganizationTree_AfterSelect);
            m_OrganizationTree.NodeMouseClick +=new TreeNodeMouseClickEventHandler(m_OrganizationTree_NodeMouseClick);
        }

        ~ucOrganizationDesigner()
        {

        }


        #region IModelDesigner Members


        /// <summary>
        /// Resolves the model associated with the object
        /// </summary>
        PortalBuilder.Model.IBaseModel m_ModelOrganization = null;
        public PortalBuilder.Model.IBaseModel Model
        {
            get
            {
               return m_ModelOrganization;
            }
            set
            {
                try
                {
                    
                    m_ModelOrganization = value;
                    if (m_ModelOrganization == null) throw new NullReferenceException();
                    CreatePersonsTree();

                }
                catch (Exception Ex)
                {
                    ShowError(Ex);
                }
            }
        }




        public string ModelType
        {
            get { return "OrganizationDesigner"; }
        }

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

        public bool Save()
        {
            this.IsDirty = false;
            return true;
        }

        public object SelectedElement
        {
            get { return null; }
            set { }
        }

        public event System.ComponentModel.CancelEventHandler Saving;

        public event EventHandler Saved;

        #endregion

        #region IWindowContent Members

        public Control Control
        {
            get
            {
                return this;
            }
        }

        PortalBuilder.IDE.IWorkspaceWindow m_WorkspaceWindow = null;

        public PortalBuilder.IDE.IWorkspaceWindow WorkspaceWindow
        {
            get
            {
                return m_WorkspaceWindow;
            }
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
            set
            {
                m_IsDirty = value;
                OnIsDirtyChanged();
            }
        }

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

        public event EventHandler DirtyChanged;


        public bool CloseContent()
        {
            oXPortalManager.Manager.AccountAdded -= new PortalBuilder.PortalManager.AccountChangeDelegate(Manager_AccountAdded);
            oXPortalManager.Manager.AccountDeleted -= new PortalBuilder.PortalManager.AccountChangeDelegate(Manager_AccountDeleted);
            oXPortalManager.Manager.OrganizationUnitRemoved -= new PortalBuilder.PortalManager.OrganizationUnitDelegate(Manager_OrganizationUnitRemoved);
            oXPortalManager.Manager.OrganizationUnitAdded -= new PortalBuilder.PortalManager.OrganizationUnitDelegate(Manager_OrganizationUnitAdded);
            return true;
        }

        #endregion

        void OnWorkspaceWindowChanged()
        {
            if (WorkspaceWindow != null)
                WorkspaceWindow.Title = cydeNex.Language.GetString("STR_ORGANIZATION");

        }

        void OnIsDirtyChanged()
        {
            if (DirtyChanged != null)
                DirtyChanged(this, EventArgs.Empty);
        }

        void ShowError(Exception Ex)
        {
          System.Windows.Forms.MessageBox.Show(Ex.ToString());
        }

        TreeNode m_PersonsTreeNode = null;


        void CreatePersonsTree()
        {
            trPersons.Nodes.Clear();
            m_PersonsTreeNode = new TreeNode();
            m_PersonsTreeNode.Text = cydeNex.Language.GetString("STR_USER_ACCOUNTS");
            m_PersonsTreeNode.Name = "root";
            m_PersonsTreeNode.ImageIndex = 0;
            m_PersonsTreeNode.SelectedImageIndex = 0;
            trPersons.Nodes.Add(m_PersonsTreeNode);

            PortalBuilder.Model.IUserAccountCollection Accounts = oXPortalManager.Manager.GetUserAccounts();
            foreach (PortalBuilder.Model.IUserAccount User in Accounts)
            {
                TreeNode PersonNode = new TreeNode();
                PersonNode.Text = User.Name;
                PersonNode.Tag = User;
                PersonNode.ImageIndex = 1;
                PersonNode.SelectedImageIndex = 1;
                m_PersonsTreeNode.Nodes.Add(PersonNode);
            }
            trPersons.SelectedNode = m_PersonsTreeNode;
            trPersons.ExpandAll();
        }

        void Manager_AccountDeleted(PortalBuilder.Model.IUserAccount Account)
        {
            CreatePersonsTree();
        }

        void Manager_AccountAdded(PortalBuilder.Model.IUserAccount Account)
        {
            CreatePersonsTree();
        }

        void Manager_OrganizationUnitAdded(PortalBuilder.Model.IOrganizationUnit Unit)
        {
            try
            {
                m_OrganizationTree.AddUnit(Unit);
            }
            catch (Exception Ex)
            {
                ShowError(Ex);
            }
        }

        void Manager_OrganizationUnitRemoved(PortalBuilder.Model.IOrganizationUnit Unit)
        {
            try
            {
                m_OrganizationTree.RemoveUnit(Unit);
            }
            catch (Exception Ex)
            {
                ShowError(Ex);
            }
        }

        private OrganizationTree m_OrganizationTree = null;

        void m_OrganizationTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                // Disposing a pane also removes it from the panel.
                while (this.splitContainer1.Panel2.Controls.Count > 0)
                    this.splitContainer1.Panel2.Controls[0].Dispose();
                if (m_OrganizationTree.SelectedOrganizationNode != null)
                {
                    this.splitContainer1.Panel2.Controls.Add(new ucOrganization(((PortalBuilder.Model.IOrganizationModel)m_ModelOrganization).Organization,this));
                }
                else if (m_OrganizationTree.SelectedUnitNode != null)
                {
                    PortalBuilder.Model.IOrganizationUnit Unit = m_OrganizationTree.SelectedUnit;
                    this.splitContainer1.Panel2.Controls.Add(new ucOrganizationUnit(Unit, this));
                }
            }
            catch (Exception Ex)
            {
                ShowError(Ex);
            }
        }

        void m_OrganizationTree_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                m_OrganizationTree.SelectedNode = e.Node;
                if (m_OrganizationTree.SelectedOrganizationNode != null)
                {
                    cmiUnitSeparator.Visible = false;
                    cmiDelete.Visible = false;
                }
                else if (m_OrganizationTree.SelectedUnitNode != null)
                {
                    cmiUnitSeparator.Visible = true;
                    cmiDelete.Visible = true;
                }
                System.Drawing.Point Location = m_OrganizationTree.PointToScreen(e.Location);
                this.cmUnitOpen.Show(Location);
            }
        }

        private PortalBuilder.Model.IOrganizationModel OrganizationModel
        {
            get
            {
                return m_ModelOrganization as PortalBuilder.Model.IOrganizationModel;
            }
        }


        private void tsbAddUnit_Click(object sender, EventArgs e)
        {
            if (m_OrganizationTree.SelectedUnit != null || m_OrganizationTree.SelectedOrganizationNode != null)
            {
                try
                {
                    Controls.frmAddOrgUnit Dlg = new Controls.frmAddOrgUnit(m_OrganizationTree.SelectedUnit);

                    IWorkspaceDialog oXDlg = oXWorkSpace.WorkSpace.CreateDialog(Dlg);

                    if (oXDlg.ShowWorkspaceDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        PortalBuilder.Model.IOrganizationUnit Unit = Dlg.Unit;
                        Dlg.Unit.Parent = m_OrganizationTree.SelectedUnit;

                        oXPortalManager.Manager.AddOrganizationUnit(Dlg.Unit);
                        IsDirty = true;
                    }
                }
                catch (Exception Ex)
                {
                    ShowError(Ex);
                }

            }
        }

        private void tsbRemoveUnit_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_OrganizationTree.SelectedOrganizationNode != null)
                    return;
                if (m_OrganizationTree.SelectedUnitNode == null)
                    return;
                
                PortalBuilder.Model.IOrganizationUnit Unit = m_OrganizationTree.SelectedUnit;


                oXPortalManager.Manager.RemoveOrganizationUnit(Unit);
                IsDirty = true;
            }
            catch (Exception Ex)
            {
                ShowError(Ex);
            }
        }

        private void cmUnitOpen_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem == cmiUnitOpen)
            {
                tsbAddUnit_Click(sender, EventArgs.Empty);
            }
            else if (e.ClickedItem == cmiDelete)
            {
                if (m_OrganizationTree.SelectedOrganizationNode != null)
                    return;
                if (m_OrganizationTree.SelectedUnitNode == null)
                    return;

                PortalBuilder.Model.IOrganizationUnit Unit = m_OrganizationTree.SelectedUnit;


                oXPortalManager.Manager.RemoveOrganizationUnit(Unit);
                IsDirty = true;

            }
        }

        private void tsbAddPerson_Click(object sender, EventArgs e)
        {
            PortalBuilder.Model.IUserAccount User;
            User = PortalBuilder.Base.tellaRio.Factory.ExecudeCommand("IDE\\UserAccount\\New\\", null) as PortalBuilder.Model.IUserAccount;
        }

        private void tsbRemovePerson_Click(object sender, EventArgs e)
        {
            if (trPersons.SelectedNode != null)
            {
                if (trPersons.SelectedNode == m_PersonsTreeNode)
                    return;

                if (trPersons.SelectedNode.Tag == null)
                    return;

                PortalBuilder.Model.IUserAccount Account = trPersons.SelectedNode.Tag as PortalBuilder.Model.IUserAccount;
                if (Account.Name == "Administrator" || Account.Name == "Anonymous")
                    return;

                oXPortalManager.Manager.DeleteUserAccount(int.Parse(Account.UserID));

            }
        }

        private void trPersons_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                // Disposing a pane also removes it from the panel.
                while (this.splitContainer2.Panel2.Controls.Count > 0)
                    this.splitContainer2.Panel2.Controls[0].Dispose();
                if (e.Node != m_PersonsTreeNode)
                {
                    if (e.Node.Tag != null)
                    {
                        PortalBuilder.Model.IUserAccount Account = e.Node.Tag as PortalBuilder.Model.IUserAccount;
                        this.splitContainer2.Panel2.Controls.Add(new ucPerson(int.Parse(Account.UserID), this));

                    }
                }
            }
            catch (Exception Ex)
            {
                ShowError(Ex);
            }
        }

        private void trPersons_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                trPersons.SelectedNode = e.Node;
                if (e.Node == m_PersonsTreeNode)
                {
                    cmiAccountOpen.Visible = true;
                    toolStripSeparator1.Visible = false;
                    cmiAccountDelete.Visible = false;
                }
                else
                {
                    cmiAccountOpen.Visible = false;
                    toolStripSeparator1.Visible = false;
                    bool DeleteEnabled = true;
                    if (e.Node.Tag !=null)
                    {
                       PortalBuilder.Model.IUserAccount Account = e.Node.Tag as PortalBuilder.Model.IUserAccount;
                       if (Account != null)
                       {
                           if (Account.Name == "Administrator" || Account.Name == "Anonymous")
                               DeleteEnabled = false;
                       }
                    }
                    cmiAccountDelete.Visible = DeleteEnabled;
                }
               
                System.Drawing.Point Location = trPersons.PointToScreen(e.Location);
                this.cmAccounts.Show(Location);
            }
        }

        private void cmAccounts_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem == cmiAccountOpen)
            {
                tsbAddPerson_Click(this, EventArgs.Empty);
            }
            else if (e.ClickedItem == cmiAccountDelete)
            {
                if (trPersons.SelectedNode == null)
                    return;

                PortalBuilder.Model.IUserAccount Account = trPersons.SelectedNode.Tag as PortalBuilder.Model.IUserAccount;
                oXPortalManager.Manager.DeleteUserAccount(int.Parse(Account.UserID));
            }
        }
    }
}
