/*
 * Shows the loaded portal's data model in a tree that fills this control and keeps it in step with
 * portal manager events. The constructor only builds the empty tree and wires its mouse handlers.
 * Initialize must be called afterwards to subscribe to portal and model events and to register the
 * toolbar provider. Portal load and unload rebuild the tree and toggle m_IsPortalLoaded, which
 * decides whether right-click menus open. Right-click picks a menu path from the clicked node's
 * type, and double-click runs an edit command for data group and view nodes.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PortalBuilder.Base;
using PortalBuilder.IDE;
using PortalBuilder.IDEServices;
using PortalBuilder.Model;
using PortalBuilder.PortalManager;
using cydeNex=PortalBuilder.IDE.cydeNex;

#endregion

namespace PortalBuilder.DatabaseTreePad
{
    public class ucPortalDataModelPad : UserControl, IDatabaseTreePad
    {
        private IContainer components = null;
        private string m_Title = "";
        private Bitmap m_Icon = null;
        private DataModelTree m_DataModelTree;
        /// <summary>
        /// Set true by Initialize and never reset, so IsInitialize reports whether the event
        /// subscriptions have been made.
        /// </summary>
        private bool m_IsInitialize = false;
        /// <summary>
        /// True only between a PortalLoaded and the next PortalUnloaded, and read only by the
        /// right-click handler to decide whether to show a menu.
        /// </summary>
        private bool m_IsPortalLoaded = false;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleMode = AutoScaleMode.None;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.FromArgb((byte) (215), (byte) (215), (byte) (215));
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular,
                                                System.Drawing.GraphicsUnit.Point, ((byte) (204)));
            this.Name = "ucPortalDataModelPad";
            this.ResumeLayout(false);
        }

        public ucPortalDataModelPad(): base()
        {
            InitializeComponent();
            Dock = DockStyle.Fill;
            // The Icon and Title setters just store the value and do not raise IconChanged or
            // TitleChanged.
            Icon = IDEHelper.GetImageFromResources("DatabasePad.png", GetType().Assembly);
            Title = cydeNex.Language.GetString("STR_DatabaseEx");
            m_DataModelTree = new DataModelTree();
            Controls.Add(m_DataModelTree);
            // Only the tree's own mouse events are wired here, so the tree stays empty until
            // Initialize has run and a PortalLoaded event arrives.
            m_DataModelTree.MouseDown       += m_DataModelTree_MouseDown;
            m_DataModelTree.DoubleClick     += m_DataModelTree_DoubleClick;
        }

        ~ucPortalDataModelPad()
        {
        }

        #region IDatabaseTreePad Members

        public IPortalDataModel DataModel
        {
            get { return oXPortalManager.Manager.Portal == null ? null : oXPortalManager.Manager.Portal.DataModel; }
            set { m_DataModelTree.BuildDataModel(value); }
        }


        public IDataGroup SelectedDataGroup
        {
            // The right-click handler selects the clicked node first, so this value is the data
            // group of the node that was clicked when it is used as a menu context.
            get { return m_DataModelTree.SelectedDataGroup; }
        }

        public IDataViewGroup SelectedDataViewGroup
        {
            get { return m_DataModelTree.SelectedDataView; }
        }

        #endregion

        #region IPadContent Members

        public string Title
        {
            get { return m_Title; }
            set { m_Title = value; }
        }

        public System.Drawing.Bitmap Icon
        {
            get { return m_Icon; }
            set { m_Icon = value; }
        }

        public System.Windows.Forms.Control Control
        {
            get { return this; }
        }

        public void RedrawContent()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public string PadName
        {
            get { return "PortalDataModelPad"; }
        }

        public event EventHandler TitleChanged;
        public event EventHandler IconChanged;

        /// <summary>
        /// Each call adds every handler again, so a second call would make each event update the
        /// tree twice; call it once.
        /// </summary>
        public void Initialize()
        {
            oXPortalManager.Manager.PortalLoaded += Manager_PortalLoaded;
            oXPortalManager.Manager.PortalUnloaded += Manager_PortalUnloaded;
            m_IsInitialize = true;

            IToolBarService tbs = oXIDEServices.Services.GetService(typeof (IToolBarService)) as IToolBarService;
            // The toolbar provider receives this pad, so it can read the selection through the
            // IDatabaseTreePad members.
            tbs.Add(new DatabaseToolbarProvider(this));
            oXPortalManager.Manager.DGColumnAdded += Manager_DGColumnAdded;
            // Removed and changed columns share the added-column handler, because all three only
            // refresh the data group that owns the column.
            oXPortalManager.Manager.DGColumnRemoved += Manager_DGColumnAdded;
            oXPortalManager.Manager.DGColumnChanged += Manager_DGColumnAdded;
            oXPortalManager.Manager.DataGroupAdded += Manager_DataGroupAdded;
            oXPortalManager.Manager.DataGroupRemoved += Manager_DataGroupRemoved;
            oXPortalManager.Manager.ExternalTablesAdded += Manager_ExternalTablesAdded;
            oXPortalManager.Manager.ExternalTablesChanged += Manager_ExternalTablesChanged;
            oXPortalManager.Manager.DataViewGroupAdded += Manager_DataViewGroupAdded;
            oXPortalManager.Manager.DataViewGroupRemoved += Manager_DataViewGroupRemoved;
            oXPortalManager.Manager.DataGroupChanged += Manager_DataGroupChanged;
        }

        public bool IsInitialize
        {
            get { return m_IsInitialize; }
        }
        #region Portal Events
        private void Manager_DataGroupAdded(IDataGroup dataGroup)
        {
            m_DataModelTree.AddDataGroup(dataGroup);
        }

        private void Manager_DataGroupRemoved(IDataGroup dataGroup)
        {
            m_DataModelTree.RemoveDataGroup(dataGroup);
        }

        private void Manager_DataGroupChanged(IDataGroup dataGroup)
        {
            m_DataModelTree.DataGroupChanged(dataGroup);
        }

        private void Manager_DGColumnAdded(IDGColumn column)
        {
            // A null column is ignored; otherwise the whole owning group is refreshed rather than
            // a single column node.
            if (column != null)
                m_DataModelTree.DataGroupChanged(column.DataGroup);
        }
        private void Manager_PortalUnloaded(object sender, EventArgs e)
        {
			// Passes null in place of a model, then clears the flag so later right-clicks open no
			// menu.
			m_DataModelTree.BuildDataModel(null);
        	m_IsPortalLoaded = false;
        }

        private void Manager_PortalLoaded(object sender, EventArgs e)
        {
            // Reads the model from the manager's current portal at the moment the load event
            // fires.
            m_DataModelTree.BuildDataModel(oXPortalManager.Manager.Portal.DataModel);
        	m_IsPortalLoaded = true;
        }
 
        void Manager_ExternalTablesAdded(ExternalDataGroups exDataGroups)
        {
            m_DataModelTree.AddExternalDataGroups(exDataGroups);
        }
        void Manager_ExternalTablesChanged(object sender, EventArgs e)
        {
            // This event carries no data, so the full external group collection is read again from
            // the current portal's model.
            m_DataModelTree.AddExternalDataGroups(oXPortalManager.Manager.Portal.DataModel.ExternalDataGroups);
        }
        void Manager_DataViewGroupRemoved(IDataViewGroup dgView)
        {
            m_DataModelTree.RemoveDataViewGroup(dgView);
        }

        void Manager_DataViewGroupAdded(IDataViewGroup dgView)
        {
            m_DataModelTree.AddDataViewGroup(dgView);
        }
        #endregion
        void m_DataModelTree_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && m_IsPortalLoaded)
            {
                IMenuService ms = oXIDEServices.Services.GetService(typeof (IMenuService)) as IMenuService;
                // Selecting the node under the cursor before choosing a menu keeps
                // SelectedDataGroup and SelectedDataViewGroup in step with the click; a click on
                // blank space gives null, no branch matches, and no menu is shown.
                m_DataModelTree.SelectedNode = m_DataModelTree.GetNodeAt(e.Location);
                if (m_DataModelTree.SelectedNode is DataBaseNode)
                {
                    // Container nodes pass a null context, since their menus act on the model or
                    // collection rather than on one item.
                    ms.ShowContextMenu("IDE\\DatabaseTreePad\\ConextMenu\\DataModel\\", null, sender as Control,
                                       e.Location);
                }
                else if (m_DataModelTree.SelectedNode is DataGroupsNode)
                {
                    ms.ShowContextMenu("IDE\\DatabaseTreePad\\ConextMenu\\DataGroups\\", null, sender as Control,
                                       e.Location);
                }
                else if (m_DataModelTree.SelectedNode is DataGroupViewsNode)
                {
                    ms.ShowContextMenu("IDE\\DatabaseTreePad\\ConextMenu\\Views\\", null, sender as Control, e.Location);
                }
                else if (m_DataModelTree.SelectedNode is DataGroupNode)
                {

                    // The same DataGroupNode type serves both portal and external tables, so the
                    // parent node decides which menu is shown; for example, a group under
                    // ExternalTablesNode gets the ExternalDataGroup menu.
                    if (m_DataModelTree.SelectedNode.Parent is ExternalTablesNode)
                        ms.ShowContextMenu("IDE\\DatabaseTreePad\\ConextMenu\\ExternalDataGroup\\", SelectedDataGroup,
                                       sender as Control, e.Location);
                    else
                        ms.ShowContextMenu("IDE\\DatabaseTreePad\\ConextMenu\\DataGroup\\", SelectedDataGroup,
                                       sender as Control, e.Location);
                }
                else if (m_DataModelTree.SelectedNode is DataGroupViewNode)
                {
                    ms.ShowContextMenu("IDE\\DatabaseTreePad\\ConextMenu\\DataGroupView\\", SelectedDataViewGroup,
                                       sender as Control, e.Location);
                }
                else if (m_DataModelTree.SelectedNode is ExternalTablesNode)
                {
                    ms.ShowContextMenu("IDE\\DatabaseTreePad\\ConextMenu\\ExternalDataGroups\\", null,
                                       sender as Control, e.Location);
                }
            }
        }

        void m_DataModelTree_DoubleClick(object sender, EventArgs e)
        {
            // DoubleClick gives no position, so the current screen cursor position is converted to
            // tree coordinates; unlike right-click, this neither checks m_IsPortalLoaded nor
            // changes the selection.
            Point p = m_DataModelTree.PointToClient(Control.MousePosition);
            TreeNode node = m_DataModelTree.GetNodeAt(p);
            if (node is DataGroupNode)
            {
                DataGroupNode dgNode = node as DataGroupNode;
                tellaRio.Factory.ExecudeCommand("IDE\\DataGroup\\Edit\\", dgNode.DataGroup);
            }
            else if (node is DataGroupViewNode)
            {
                DataGroupViewNode dgViewNode = node as DataGroupViewNode;
                // The view node's DataGroup property is the object handed to the view edit
                // command.
                tellaRio.Factory.ExecudeCommand("IDE\\DataGroupView\\Edit\\", dgViewNode.DataGroup);
            }
        }
        #endregion
    }
}
