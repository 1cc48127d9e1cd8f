/*
 * Shows the columns of one data group as a tree and lets the user bind the edited control to a
 * column, add a column or edit one. The constructor finds the data group name, builds the tree
 * from the portal's data model and hooks the tree's selection and double-click events. The
 * selection handler sets which toolbar buttons are enabled, and the button handlers act on the
 * selected column node. After a change the tree is either rebuilt or refreshed.
 */
using System;
using System.Windows.Forms;
using PortalBuilder.Model;
using PortalBuilder.IDE;
using PortalBuilder.IDEControls;
using PortalBuilder.Base.Factory;
namespace PortalBuilder.PropertyEditors.DataGroup
{
    public partial class ucTabDataGroup : ucBasePropertyTab
    {
        /// <summary>
        /// Built and filled in the constructor, docked into pnlTree. Every handler reads its
        /// selected column node.
        /// </summary>
        private DataGroupTree m_DataGroupTree;

        #region IDisposable Members

        protected override void Dispose(bool disposing)
        {
           
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucTabDataGroup));
            this.pnlTop = new System.Windows.Forms.Panel();
            this.btnDeleteColumn = new PortalBuilder.IDEControls.CommandButton();
            this.btnEditColumn = new PortalBuilder.IDEControls.CommandButton();
            this.btnNewColumn = new PortalBuilder.IDEControls.CommandButton();
            this.btnBindColumn = new PortalBuilder.IDEControls.CommandButton();
            this.pnlTree = new System.Windows.Forms.Panel();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.btnDeleteColumn);
            this.pnlTop.Controls.Add(this.btnEditColumn);
            this.pnlTop.Controls.Add(this.btnNewColumn);
            this.pnlTop.Controls.Add(this.btnBindColumn);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Padding = new System.Windows.Forms.Padding(5);
            this.pnlTop.Size = new System.Drawing.Size(1072, 35);
            this.pnlTop.TabIndex = 0;
            // 
            // btnDeleteColumn
            // 
            this.btnDeleteColumn.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnDeleteColumn.BackgroundImage")));
            this.btnDeleteColumn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnDeleteColumn.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnDeleteColumn.Image = ((System.Drawing.Image)(resources.GetObject("btnDeleteColumn.Image")));
            this.btnDeleteColumn.Location = new System.Drawing.Point(89, 4);
            this.btnDeleteColumn.Name = "btnDeleteColumn";
            this.btnDeleteColumn.Size = new System.Drawing.Size(25, 25);
            this.btnDeleteColumn.TabIndex = 3;
            this.btnDeleteColumn.ToolTip_STR_ID = "STR_Delete_Column_ToolTip";
            this.btnDeleteColumn.Click += new System.EventHandler(this.btnDeleteColumn_Click);
            // 
            // btnEditColumn
            // 
            this.btnEditColumn.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnEditColumn.BackgroundImage")));
            this.btnEditColumn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnEditColumn.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnEditColumn.Image = ((System.Drawing.Image)(resources.GetObject("btnEditColumn.Image")));
            this.btnEditColumn.Location = new System.Drawing.Point(57, 4);
            this.btnEditColumn.Name = "btnEditColumn";
            this.btnEditColumn.Size = new System.Drawing.Size(25, 25);
            this.btnEditColumn.TabIndex = 2;
            this.btnEditColumn.ToolTip_STR_ID = "STR_Edit_Column_ToolTip";
            this.btnEditColumn.Click += new System.EventHandler(this.btnEditColumn_Click);
            // 
            // btnNewColumn
            // 
            this.btnNewColumn.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnNewColumn.BackgroundImage")));
            this.btnNewColumn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnNewColumn.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnNewColumn.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnNewColumn.Image = ((System.Drawing.Image)(resources.GetObject("btnNewColumn.Image")));
            this.btnNewColumn.Location = new System.Drawing.Point(30, 5);
            this.btnNewColumn.Name = "btnNewColumn";
            this.btnNewColumn.Size = new System.Drawing.Size(25, 25);
            this.btnNewColumn.TabIndex = 1;
            this.btnNewColumn.ToolTip_STR_ID = "STR_New_Column_ToolTip";
            this.btnNewColumn.Click += new System.EventHandler(this.btnNewColumn_Click);
            // 
            // btnBindColumn
            // 
            this.btnBindColumn.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnBindColumn.BackgroundImage")));
            this.btnBindColumn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnBindColumn.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnBindColumn.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnBindColumn.Image = ((System.Drawing.Image)(resources.GetObject("btnBindColumn.Image")));
            this.btnBindColumn.Location = new System.Drawing.Point(5, 5);
            this.btnBindColumn.Name = "btnBindColumn";
            this.btnBindColumn.Size = new System.Drawing.Size(25, 25);
            this.btnBindColumn.TabIndex = 0;
            this.btnBindColumn.ToolTip_STR_ID = "STR_Bind_To_Column_ToolTip";
            this.btnBindColumn.Click += new System.EventHandler(this.btnBindColumn_Click);
            // 
            // pnlTree
            // 
            this.pnlTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTree.Location = new System.Drawing.Point(0, 35);
            this.pnlTree.Name = "pnlTree";
            this.pnlTree.Size = new System.Drawing.Size(1072, 817);
            this.pnlTree.TabIndex = 1;
            // 
            // ucTabDataGroup
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(215)))));
            this.Controls.Add(this.pnlTree);
            this.Controls.Add(this.pnlTop);
            this.Name = "ucTabDataGroup";
            this.Size = new System.Drawing.Size(1072, 852);
            this.pnlTop.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        private System.ComponentModel.IContainer components = null;
        #region Contructors
        #region General Contructors

        #endregion

        #region Overloaded Contructors
        /// <summary>
        /// The model must implement IDataBindControl: DataBindControl is dereferenced here without
        /// a null check.
        /// </summary>
        public ucTabDataGroup(IBaseModel model, IModelDesigner designer)
            : base(model, designer)
        {
            InitializeComponent();
            #region Identify the Data Group
            // The nested if below is the body of this check, so the group is taken from an insert
            // or select page only when the control has no data group yet. Otherwise the existing
            // name is kept.
            if (string.IsNullOrEmpty(DataBindControl.DataGroup))
            // Based on Grid Type, pass the DataGroup to the Data Bind Control
            if (designer is IPageModelDesigner)
            {
                IPageModelDesigner pageDesigner = designer as IPageModelDesigner;
                if (pageDesigner.Model is IPortalInsertPage)
                {
                    DataBindControl.DataGroup = ((IPortalInsertPage)pageDesigner.Model).DataGroup;
                }
                else if (pageDesigner.Model is IPortalSelectPage)
                {
                    DataBindControl.DataGroup = ((IPortalSelectPage)pageDesigner.Model).DataGroup;
                }

            }
            #endregion
            // Looks up the group by name in the portal's data model, so the name found above must
            // match a key there.
            m_DataGroupTree = new DataGroupTree(oXPortalManager.Manager.Portal.DataModel.DataGroups[DataBindControl.DataGroup], DataBindControl);
            m_DataGroupTree.BuildDataGroupTree();
            m_DataGroupTree.Dock = DockStyle.Fill;
            pnlTree.Controls.Add(m_DataGroupTree);
            m_DataGroupTree.AfterSelect += new TreeViewEventHandler(m_DataGroupTree_AfterSelect);
            m_DataGroupTree.DoubleClick += new EventHandler(m_DataGroupTree_DoubleClick);
            // Runs the selection handler once so the buttons start in the right state. The null
            // event args are never read by the handler.
            m_DataGroupTree_AfterSelect(m_DataGroupTree, null);

        }


        #endregion
        #endregion

        #region IDisposable Members

        ~ucTabDataGroup()
        {
        }

        #endregion

        #region private Properties
        /// <summary>
        /// Uses an as-cast, so this is null when the model is not an IDataBindControl.
        /// </summary>
        IDataBindControl DataBindControl
        {
            get { return m_Model as IDataBindControl; }
        }
        #endregion

        protected override void OnModelChanged()
        {
            base.OnModelChanged();
            
        }


        #region Help Functions
        /// <summary>
        /// Bind is enabled only for nodes that support binding. Edit and delete are disabled for
        /// internal columns and when nothing is selected. For a default data group, edit and delete
        /// stay off whatever node is selected.
        /// </summary>
        void m_DataGroupTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (m_DataGroupTree.SelectedDataColumnTreeNode != null)
            {
                btnBindColumn.Enabled = m_DataGroupTree.SelectedDataColumnTreeNode.IsSupportBind;
                if (m_DataGroupTree.SelectedDataColumnTreeNode.IsInternalColumn)
                {
                    btnDeleteColumn.Enabled = false;
                    btnEditColumn.Enabled = false;
                    btnEditColumn.Enabled = false;
                }
                else
                {
                    btnDeleteColumn.Enabled = true;
                    btnEditColumn.Enabled = true;
                    btnEditColumn.Enabled = true;
                }
                    
            }
            else
            {
                btnBindColumn.Enabled = false;
                btnDeleteColumn.Enabled = false;
                btnEditColumn.Enabled = false;
                btnEditColumn.Enabled = false;
            }
            // This check runs last, so it overrides the enabling done above.
            if (DataBindControl != null)
                if (PortalDataModel.ISDefaultDataGroup(DataBindControl.DataGroup))
                {
                    btnDeleteColumn.Enabled = false;
                    btnEditColumn.Enabled = false;
                    btnEditColumn.Enabled = false;
                }
        }
        /// <summary>
        /// Re-checks bind support before clicking. If no node is selected, the bind button keeps
        /// its current state.
        /// </summary>
        void m_DataGroupTree_DoubleClick(object sender, EventArgs e)
        {
            if(m_DataGroupTree.SelectedDataColumnTreeNode!=null)
                btnBindColumn.Enabled = m_DataGroupTree.SelectedDataColumnTreeNode.IsSupportBind;
            if(btnBindColumn.Enabled)
                btnBindColumn.PerformClick();
        }
        private void btnBindColumn_Click(object sender, EventArgs e)
        {
            if (m_DataGroupTree.SelectedDataColumnTreeNode != null)
                m_DataGroupTree.SelectedDataColumnTreeNode.BindToColumn();
            // Refreshes the tree even when no node was selected.
            m_DataGroupTree.RefreshDataGroupTree();
           
        }

        private void btnNewColumn_Click(object sender, EventArgs e)
        {
            // Starts the dialog with defaults: name "NewColumn", length "50" held as a string, and
            // type "String".
            IDGColumn NewColumn = new DGColumn();
            NewColumn.Name = "NewColumn";
            NewColumn.Length = "50";
            NewColumn.DataType = "String";
            // The dialog is created by the factory under the interface's type name, and the using
            // block disposes it after it closes.
            using (IEditDGColumnDialog dialog = oXFactory<IDialogContent, IDEDialogBuilder>.Factory.Create(typeof(IEditDGColumnDialog).Name) as IEditDGColumnDialog)
            {
                dialog.DGColumn = NewColumn;
                dialog.DataGroup = m_DataGroupTree.DataGroup;
                IWorkspaceDialog wDialog = oXWorkSpace.WorkSpace.CreateDialog(dialog);
                if (wDialog.ShowWorkspaceDialog() == DialogResult.OK)
                {
                // The column is added to the data group only on OK. The tree is then fully rebuilt
                // so the new node appears.
                oXPortalManager.Manager.AddDGColumn(m_DataGroupTree.DataGroup,NewColumn);
                    m_DataGroupTree.BuildDataGroupTree() ;
                }
            }
        }

        private void btnEditColumn_Click(object sender, EventArgs e)
        {
            if (m_DataGroupTree.SelectedDataColumnTreeNode != null)
            {
                // The dialog works on the node's own column object. On OK the manager is told of
                // the change, and a refresh is enough because no node is added.
                IDGColumn DGColumn = m_DataGroupTree.SelectedDataColumnTreeNode.DGColumn;
                using (IEditDGColumnDialog dialog = oXFactory<IDialogContent, IDEDialogBuilder>.Factory.Create(typeof(IEditDGColumnDialog).Name) as IEditDGColumnDialog)
                {
                    dialog.DGColumn = DGColumn ;
                    IWorkspaceDialog wDialog = oXWorkSpace.WorkSpace.CreateDialog(dialog);
                    if (wDialog.ShowWorkspaceDialog() == DialogResult.OK)
                    {
                        oXPortalManager.Manager.DGColumnChange(DGColumn);
                        m_DataGroupTree.RefreshDataGroupTree();
                    }
                }
            }
        }

        private void btnDeleteColumn_Click(object sender, EventArgs e)
        {
            if (m_DataGroupTree.SelectedDataColumnTreeNode != null)
            {
                IDGColumn DGColumn = m_DataGroupTree.SelectedDataColumnTreeNode.DGColumn;
            }
        }

        #endregion
    }
}
