/*
 * Workspace window content for editing a portal's navigation model: it hosts a NavigationTree
 * built from the model, tracks selection and a dirty flag, and feeds the property grid. Setting
 * Model rebuilds the tree and rewires its AfterSelect and MouseDown handlers. Tree selection flows
 * into SelectedObject, which raises SelectedGridObjectChanged, and a right click selects the node
 * under the mouse and opens the node context menu for this control. AddNode and DeleteNode act on
 * the tree's selected node and mark the document dirty. Save raises the cancellable Saving event,
 * clears the flag and then raises Saved.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Collections.Generic;

using PortalBuilder.Model;
using PortalBuilder.Base;
using PortalBuilder.IDE;
using PortalBuilder.IDEServices;
using obleRix.NavigationDesigner.Properties;

namespace obleRix.NavigationDesigner
{
    public class ucNavigationDesigner : UserControl ,INavigationDesigner, IPropertyGridObject
    {
        #region Designer Member Varaibles
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Member Varaibles
        /// <summary>
        /// Set through Model. A value that is not an INavigationModel is stored as null.
        /// </summary>
        private INavigationModel m_NavigationModel = null;
        private IWorkspaceWindow m_WorkspaceWindow = null;
        /// <summary>
        /// Backs IsDirty. Changes should go through the setter so that DirtyChanged is raised.
        /// </summary>
        private bool m_IsDirty = false;
        /// <summary>
        /// Replaced on every Model assignment and null until the first one.
        /// </summary>
        private NavigationTree m_NavigationTree = null;
        /// <summary>
        /// Shared by SelectedElement and SelectedObject. Only the SelectedObject setter also moves
        /// the tree selection and raises SelectedGridObjectChanged.
        /// </summary>
        private object m_SelectedElement = null;
        /// <summary>
        /// Created in the constructor for this control. ToolBarCommands and ToolBarID delegate to
        /// it.
        /// </summary>
        private ToolBarProvider m_ToolBarProvider = null;
        #endregion
   


        #region Construction / Destruction
        public ucNavigationDesigner()
        {
            InitializeComponent();
            this.Dock = DockStyle.Fill;
            m_ToolBarProvider = new ToolBarProvider(this);
        }

        ~ucNavigationDesigner()
        {
           
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.FromArgb(215 , 215 , 215);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Name = "ucNavigationDesigner";

            this.ResumeLayout(false);
        }

        #endregion

        #region INavigationDesigner memebers
        /// <summary>
        /// Add A NavigationNode
        /// </summary>
        /// <param name="node"></param>
        public void AddNode(INavigationNode node)
        {
            // With no selected tree node the call does nothing. Otherwise the new child becomes
            // the selected node, which through AfterSelect also updates SelectedObject.
            if (m_NavigationTree.SelectedNavigationTreeNode != null)
            {
                NavigationTreeNode navigationNode = m_NavigationTree.SelectedNavigationTreeNode.AddNode(node);
                m_NavigationTree.SelectedNode = navigationNode;
                
                IsDirty = true;
            }
        }

        /// <summary>
        /// Delte the selected navigation node
        /// </summary>
        public void DeleteNode()
        {
            if (m_NavigationTree.SelectedNavigationTreeNode != null)
            {
                // The root is identified by UMID and is never deleted.
                if (m_NavigationTree.RootNode.UMID != m_NavigationTree.SelectedNavigationTreeNode.UMID)
                {
                    m_NavigationTree.SelectedNavigationTreeNode.DeleteNode();
                    IsDirty = true;
                }
            }
        }

        public IBaseModel Model
        {
            get
            {
                return m_NavigationModel;
            }
            set
            {
                m_NavigationModel = value as INavigationModel;
                // Each call replaces the previous NavigationTree in Controls and attaches handlers
                // to the new tree only.
                OnNavigationModelChanged();                
            }
        }

        public string ModelType
        {
            get { return (typeof(PortalBuilder.Model.NavigationModel)).Name; }
        }

        #region Edit commands

        /// <summary>
        /// Each Allow* property returns false, so these edit commands report themselves as
        /// unavailable.
        /// </summary>
        public bool AllowUndo { get { return false; } }
        public bool Undo() { throw new Exception("The method or operation is not implemented."); }
        public bool AllowRedo { get { return false; } }
        public bool Redo() { throw new Exception("The method or operation is not implemented."); }

        public bool AllowCut { get { return false; } }
        public bool Cut() { throw new Exception("The method or operation is not implemented."); }

        public bool AllowCopy { get { return false; } }
        public bool Copy() { throw new Exception("The method or operation is not implemented."); }

        public bool AllowPaste { get { return false; } }
        public bool Paste() { throw new Exception("The method or operation is not implemented."); }

        public bool AllowDelete { get { return false; } }
        public bool Delete() { throw new Exception("The method or operation is not implemented."); }

        #endregion


        #region Document content save
        public bool Save()
        {
            return OnSave();
        }
        #endregion


        public object SelectedElement
        {
            get
            {
                return m_SelectedElement;
            }
            set
            {
                m_SelectedElement = value;
            }
        }

        #region Document content save events
        public event System.ComponentModel.CancelEventHandler Saving;
        public event System.EventHandler Saved;
        #endregion 
        #endregion

        #region IWindowContent Members
        public System.Windows.Forms.Control Control { get { return this; } }

        public IWorkspaceWindow WorkspaceWindow
        {
            get
            {
                return m_WorkspaceWindow;
            }
            set
            {
                // The old window is unsubscribed before switching, so a replaced window no longer
                // pushes this control to the property pad. The new delegate removes the earlier
                // one because delegates compare by target and method.
                if (m_WorkspaceWindow != null)
                    m_WorkspaceWindow.WindowSelected -= new System.EventHandler(m_WorkspaceWindow_WindowSelected);
                
                m_WorkspaceWindow = value;
                
                if (m_WorkspaceWindow != null)
                    m_WorkspaceWindow.WindowSelected += new System.EventHandler(m_WorkspaceWindow_WindowSelected);
                OnWorkspaceWindowChanged();
            }
        }

        /// <summary>
        /// The setter raises DirtyChanged on every assignment, even when the value does not change.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                return m_IsDirty;
            }
            set
            {
                m_IsDirty = value;
                if(DirtyChanged!= null)
                    DirtyChanged(this,EventArgs.Empty);
            }
        }

        public bool IsReadOnly { get { return false; } }
        public bool IsViewOnly { get { return false; } }

        public event EventHandler DirtyChanged;

        /// <summary>
        /// Returns true whatever IsDirty is, so closing is never refused here.
        /// </summary>
        public bool CloseContent()
        {
            return true;
        }
        void OnWorkspaceWindowChanged()
        {
            if (WorkspaceWindow != null)
                WorkspaceWindow.Title = cydeNex.Language.GetString("STR_Navigation_Designer");
        }

        void m_WorkspaceWindow_WindowSelected(object sender, EventArgs e)
        {
            // Selecting this window makes this control the object shown by the pad registered as
            // "PropertyGridPad".
            IPropertyGridPad propertyPad = (IPropertyGridPad)oXWorkSpace.WorkSpace.Pads["PropertyGridPad"];
            propertyPad.PropertyGridObject = this;
        }
        #endregion



        #region Custom methods
        private void OnNavigationModelChanged()
        {
            // The old tree is detached from its handlers, removed from Controls and disposed
            // before the new one is built. Without this, several trees would stay in Controls.
            if (m_NavigationTree != null)
            {
                m_NavigationTree.AfterSelect -= new TreeViewEventHandler(m_NavigationTree_AfterSelect);
                m_NavigationTree.MouseDown -= new MouseEventHandler(m_NavigationTree_MouseDown);
                this.Controls.Remove(m_NavigationTree);
                m_NavigationTree.Dispose();
            }
            m_NavigationTree = new NavigationTree(m_NavigationModel , this);
            this.Controls.Add(m_NavigationTree);
           
           
            // Selecting the window raises WindowSelected, which refreshes the property pad with
            // the new tree's objects.
            if (WorkspaceWindow != null)
                WorkspaceWindow.SelectWindow();
            m_NavigationTree.AfterSelect += new TreeViewEventHandler(m_NavigationTree_AfterSelect);
            m_NavigationTree.MouseDown += new MouseEventHandler(m_NavigationTree_MouseDown);
        }
        #endregion

        #region Document content save methods
        /// <summary>
        /// A Saving handler can set Cancel, in which case the method returns false and the dirty
        /// flag stays set. Otherwise the flag is cleared before Saved is raised. Nothing is written
        /// here apart from raising the events.
        /// </summary>
        protected bool OnSave()
        {
            System.ComponentModel.CancelEventArgs cancelArgs = new System.ComponentModel.CancelEventArgs();
            if (Saving != null)
                Saving(this, cancelArgs);
            if (cancelArgs.Cancel)
                return false;

            IsDirty = false;

            if (Saved != null)
                Saved(this, EventArgs.Empty);
            return true;
        }

        #endregion

        #region IPropertyGridObject Members

        /// <summary>
        /// The tree itself comes first, followed by whatever the tree's own GetObjects returns.
        /// </summary>
        public IEnumerable GetObjects()
        {
            List<object> retVal = new List<object>() ;
            retVal.Add(m_NavigationTree);
            retVal.AddRange(m_NavigationTree.GetObjects());
            return retVal;
        }

        public event EventHandler SelectedGridObjectChanged;

        public object SelectedObject
        {
            get
            {
                return SelectedElement;
            }
            set
            {
                // A value that is not a NavigationTreeNode clears the tree's selection. Assigning
                // SelectedNode can raise AfterSelect, which sets SelectedObject again from the
                // tree, so SelectedGridObjectChanged may fire more than once.
                m_SelectedElement = value;
                if (m_SelectedElement is NavigationTreeNode)
                {
                    m_NavigationTree.SelectedNode = (NavigationTreeNode)m_SelectedElement;
                }
                else
                {
                    m_NavigationTree.SelectedNode = null;
                }

                if (SelectedGridObjectChanged != null)
                    SelectedGridObjectChanged(this, EventArgs.Empty);
            }
        }
        #endregion

        #region PropertyGrid event handling


        /// <summary>
        /// Hands the property grid a handler that marks the document dirty after any edited value.
        /// </summary>
        public PropertyGridValueEventHandler PropertyGridValueChanged
        {
            get { return PropertyGridValueChange; }
        }
        private void PropertyGridValueChange(object sender, PropertyGridValueChangedArgs e)
        {
            IsDirty = true;
        }
        #endregion

        #region IToolBarProvider Members

        public IToolBarCommand[] ToolBarCommands
        {
            get
            {
                // Falls back to null commands and an empty ID when no provider exists.
                if (m_ToolBarProvider != null)
                    return m_ToolBarProvider.ToolBarCommands;
                return null;
            }
        }

        public string ToolBarID
        {
            get
            {
                if (m_ToolBarProvider != null)
                    return m_ToolBarProvider.ToolBarID;
                return "";
            }
        }

        #endregion

        #region NavigationTree events

        /// <summary>
        /// handle the tree's after select event
        /// </summary>
        private void m_NavigationTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Routes every tree selection into SelectedObject, which keeps SelectedElement and the
            // property grid in step.
            SelectedObject = m_NavigationTree.SelectedNavigationTreeNode;            
        }

        private void m_NavigationTree_MouseDown(object sender, MouseEventArgs e)
        {            
            // A right click first selects the node under the cursor, so the menu items judge the
            // clicked node. A click on empty space makes GetNodeAt return null, which clears the
            // selection and shows no menu.
            if (e.Button == MouseButtons.Right)
            {                
                TreeNode selectedTreeNode = m_NavigationTree.GetNodeAt(e.Location);                
                if (m_NavigationTree.SelectedNode != selectedTreeNode)
                    m_NavigationTree.SelectedNode = selectedTreeNode;
                if (m_NavigationTree.SelectedNavigationTreeNode !=null)
                {                    
                    IMenuService menuService = (IMenuService)oXIDEServices.Services.GetService(typeof(IMenuService));                    
                    // The path is the shared prefix of the node menu items' attribute paths.
                    // Passing this control supplies the INavigationDesigner those items cast their
                    // Owner to, and e.Location is in the tree's client coordinates.
                    menuService.ShowContextMenu("PortalBulder\\NavigationModelDesigner\\ConextMenu\\NavigationNode\\", this, sender as Control, e.Location);
                }
            }
        }

        #endregion
    }
}
