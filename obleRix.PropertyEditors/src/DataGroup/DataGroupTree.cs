/*
 * Shows one data group as a tree with a single root node that cannot be collapsed and one child
 * node per column, used to pick a column for a data-bound control. The constructors only store the
 * group and control. BuildDataGroupTree creates the nodes, and RefreshDataGroupTree later updates
 * each column node's state after a binding change. OnAfterSelect tracks the selected column node
 * and exposes it as SelectedDataColumnTreeNode, or null when the selected node is not a column.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace PortalBuilder.PropertyEditors.DataGroup
{
    public class DataGroupTree : TreeView
    {
        #region Private Members

        private ImageList imageList1;
        Model.IDataGroup m_DataGroup = null;
        Model.IDataBindControl m_DataBindControl = null;
        DataColumnTreeNode m_SelectedDataColumnTreeNode = null;
        private IContainer components;
        #endregion


        #region Constructors
        public DataGroupTree()
        {
            InitializeComponent();
        }

        public DataGroupTree(string dgName, Model.IDataBindControl dbControl) : this()
        {
            m_DataBindControl = dbControl;
        }

        public DataGroupTree(Model.IDataGroup dg, Model.IDataBindControl dbControl)
            : this()
        {
            m_DataGroup = dg;
            m_DataBindControl = dbControl;

        }
        #endregion Constructors

        #region Destructor
        ~DataGroupTree()
        {

        }
        #endregion Destructor

        #region Methods

        /// <summary>
        /// The constructors do not call this, so the tree stays empty until a caller does; clearing
        /// first allows it to be called again to rebuild.
        /// </summary>
        public void BuildDataGroupTree()
        {
            this.Nodes.Clear();
            this.Nodes.Add(new DataGroupTreeNode(m_DataGroup, m_DataBindControl));
        }

        /// <summary>
        /// Reads Nodes[0], so BuildDataGroupTree must have run first. Every child of the root is a
        /// DataColumnTreeNode, because DataGroupTreeNode adds only those.
        /// </summary>
        public void RefreshDataGroupTree()
        {
            if (this.Nodes[0] is DataGroupTreeNode)
            {
                DataGroupTreeNode node = this.Nodes[0] as DataGroupTreeNode;
                foreach (DataColumnTreeNode childNode in node.Nodes)
                {
                    childNode.SetState();
                }
            }
        }

        #endregion Methods

        #region Events

        protected override void OnAfterCollapse(TreeViewEventArgs e)
        {
            base.OnAfterCollapse(e);
        }

        protected override void OnBeforeCollapse(TreeViewCancelEventArgs e)
        {
            base.OnBeforeCollapse(e);
            // Cancelling the collapse keeps the root open, so its column nodes stay visible.
            if (e.Node is DataGroupTreeNode)
                e.Cancel = true;
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            // Any node other than a column clears the tracked column.
            if (e.Node is DataColumnTreeNode)
            {
                this.m_SelectedDataColumnTreeNode = e.Node as DataColumnTreeNode;

            }
            else
            {
                this.m_SelectedDataColumnTreeNode = null;
            }

            // Selecting the root moves the selection to its first column. That nested selection
            // runs OnAfterSelect again before this call reaches base.OnAfterSelect, so handlers of
            // the root's event already see the first column as SelectedDataColumnTreeNode.
            if (e.Node is DataGroupTreeNode)
            {
                if (e.Node.Nodes.Count > 0)
                    this.SelectedNode = e.Node.Nodes[0];
            }

            base.OnAfterSelect(e);
        }
        #endregion Events

        #region Properties

        public DataColumnTreeNode SelectedDataColumnTreeNode
        {
            get
            {
                return m_SelectedDataColumnTreeNode;
            }
        }

        public Model.IDataGroup DataGroup
        {
            get
            {
                return m_DataGroup;
            }
        }
        #endregion Properties


        #region Windows Form Designer generated code
        
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataGroupTree));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "table.PNG");
            this.imageList1.Images.SetKeyName(1, "column.png");
            this.imageList1.Images.SetKeyName(2, "column Bind 2.png");
            this.imageList1.Images.SetKeyName(3, "column Bind.png");
            this.imageList1.Images.SetKeyName(4, "column.PNG");
            this.imageList1.Images.SetKeyName(5, "Filter.png");
            // 
            // DataGroupTree
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.FullRowSelect = true;
            this.HideSelection = false;
            this.ImageIndex = 0;
            this.ImageList = this.imageList1;
            this.Indent = 24;
            this.ItemHeight = 24;
            this.LineColor = System.Drawing.Color.Black;
            this.SelectedImageIndex = 0;
            this.ShowLines = false;
            this.ShowPlusMinus = false;
            this.ShowRootLines = false;
            this.ResumeLayout(false);

        }
        #endregion
    }
}
