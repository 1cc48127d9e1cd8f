/*
 * Presents an INavigationModel as an editable WinForms tree and supplies the designer pieces
 * around it. NavigationTree wraps each model node in a NavigationTreeNode, mirrors the model's
 * hierarchy, and lets the user rename nodes and move them by drag-and-drop, setting the designer's
 * IsDirty flag after each change. A custom type descriptor trims the property-grid view of
 * NavigationTreeNode down to the properties NavigationNode declares. A toolbar provider exposes
 * two buttons that dispatch named commands through a factory. PageIDTypeConverter fills a
 * drop-down with portal pages, listing the pages the navigation already uses before the rest.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms.Design;
using PortalBuilder.Model;
using PortalBuilder.IDE;
using PortalBuilder;
using PortalBuilder.Base;
using System.Resources;
using System.Diagnostics;
using obleRix.NavigationDesigner.Properties;


namespace obleRix.NavigationDesigner
{
    using static PortalBuilder.IDE.cydeNex;

    [TypeDescriptionProvider(typeof(NavigationTreeTypeDescriptorProvider))]
    public class NavigationTree : TreeView, INavigationModel
    {
        /// <summary>
        /// m_Images is created here and set as the ImageList in InitializeComponent, but the
        /// constructor then replaces the control's ImageList with m_ImageList.
        /// </summary>
        IContainer components;
        NavigationTreeNode m_RootNode;
        ImageList m_Images;
        NavigationImageList m_ImageList;

        /// <summary>
        /// Sets up a 16x16, 32-bit image list, fills the parent, turns on in-place label editing
        /// and keeps the selection visible when focus leaves.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_Images = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // m_Images
            // 
            this.m_Images.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.m_Images.ImageSize = new System.Drawing.Size(16, 16);
            this.m_Images.TransparentColor = System.Drawing.Color.Transparent;
            
            this.Dock = DockStyle.Fill;
            this.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
            this.HideSelection = false;
            this.ImageIndex = 0;
            this.ImageList = this.m_Images;
            this.LabelEdit = true;
            this.SelectedImageIndex = 0;

            this.ResumeLayout(false);

            

        }




        #region fields
        /// <summary>
        /// The wrapped model. RootNode, ModelName and UMID all read or write through it, so it must
        /// be set before any of them is used.
        /// </summary>
        INavigationModel m_NavigationModel = null;
        
        /// <summary>
        /// Kept on the tree itself and never forwarded to m_NavigationModel.
        /// </summary>
        string m_STR_ID="";
        /// <summary>
        /// Receives IsDirty = true after structural or label changes. Every use is null-checked, so
        /// the tree still works without a designer.
        /// </summary>
        private IModelDesigner m_Designer=null;
        #endregion

        /// <summary>
        /// Runs InitializeComponent first and then swaps in a NavigationImageList, so nodes draw
        /// from m_ImageList rather than m_Images.
        /// </summary>
        protected NavigationTree()
        {
            this.InitializeComponent();
            m_ImageList = new NavigationImageList();
            this.ImageList = m_ImageList;
            this.AllowDrop = true;
            this.HideSelection = false;
        }
        /// <summary>
        /// The model must be non-null because building the tree reads its RootNode.
        /// </summary>
        public NavigationTree(INavigationModel navigationModel,IModelDesigner Designer)
            : this()
        {
            m_NavigationModel = navigationModel;
            // The tree is built before m_Designer is assigned, so the AddNode calls made during
            // this first build see a null designer and leave IsDirty unset.
            BuidlNavigtionTree();
            m_Designer = Designer;
            
        }

        ~NavigationTree()
        {
        }

        /// <summary>
        /// Null when nothing is selected or when the selected node is not a NavigationTreeNode.
        /// </summary>
        public NavigationTreeNode SelectedNavigationTreeNode
        {
            get
            {
                return this.SelectedNode as NavigationTreeNode;
            }
        }

        public NavigationImageList NavigationImageList
        {
            get { return m_ImageList; }
        }

        #region methods

        /// <summary>
        /// Rebuilds from scratch: clears any existing nodes, wraps the model root, and copies every
        /// descendant recursively. The root is then expanded so its first level is visible.
        /// </summary>
        private void BuidlNavigtionTree()
        {
            this.Nodes.Clear();
            m_RootNode = new NavigationTreeNode(m_NavigationModel.RootNode);
            this.Nodes.Add(m_RootNode);
            foreach (INavigationNode node in m_NavigationModel.RootNode.Nodes)
                AddNode(node, m_RootNode);
            m_RootNode.Expand();
        }


        /// <summary>
        /// Depth-first copy: each wrapper is added to its parent's ChildNodes before its own
        /// children, so a subtree is attached before it is filled.
        /// </summary>
        private void AddNode(INavigationNode node, NavigationTreeNode parent)
        {
            NavigationTreeNode newNode = new NavigationTreeNode(node);
            parent.ChildNodes.Add(newNode);
            foreach (INavigationNode childNode in node.Nodes)
                AddNode(childNode, newNode);
            if(m_Designer!=null)
                m_Designer.IsDirty= true;
            
        }
        #endregion

        /// <summary>
        /// Flattens the wrapper tree in pre-order. For a root with children A (which has child A1)
        /// and B, the result is root, A, A1, B.
        /// </summary>
        public IEnumerable<object> GetObjects()
        {
            List<object> returnList = new List<object>();
            GetObjects(m_RootNode, returnList);
            return returnList;
        }

        /// <summary>
        /// Walks ChildNodes rather than the TreeView Nodes collection, and appends each node before
        /// recursing into its children.
        /// </summary>
        private void GetObjects(NavigationTreeNode node, List<object> nodes)
        {
            nodes.Add(node);
            foreach( NavigationTreeNode childNode in node.ChildNodes)
                GetObjects(childNode,nodes);
        }

        #region Override

        /// <summary>
        /// Only the direct children of the expanded node are checked.
        /// </summary>
        protected override void OnAfterExpand(TreeViewEventArgs e)
        {
            base.OnAfterExpand(e);
            foreach (TreeNode node in e.Node.Nodes)
            {
                // A negative ImageIndex means the node has no image yet. Assigning ImagePath its
                // own value reruns the property setter for that node only.
                if (node.ImageIndex < 0)
                {
                    (node as NavigationTreeNode).ImagePath = (node as NavigationTreeNode).ImagePath;

                }
            }
        }

        protected override void OnBeforeLabelEdit(NodeLabelEditEventArgs e)
        {
            base.OnBeforeLabelEdit(e);


        }

        /// <summary>
        /// NodeLabelEditEventArgs.Label is null when the user leaves the edit without changing the
        /// text. Null and empty labels both cancel the edit, so the node keeps its old text and
        /// Name is left unchanged.
        /// </summary>
        protected override void OnAfterLabelEdit(NodeLabelEditEventArgs e)
        {
            base.OnAfterLabelEdit(e);

            if (string.IsNullOrEmpty(e.Label))
            {
                e.CancelEdit = true;
                return;
            }

            (e.Node as NavigationTreeNode).Name = e.Label;
            if (m_Designer != null)
                m_Designer.IsDirty = true;
        }

        /// <summary>
        /// Updates the drag cursor while the pointer moves over the tree. Over empty space the
        /// effect is left as it was last set.
        /// </summary>
        protected override void OnDragOver(DragEventArgs drgevent)
        {
            Point mouseLocation;
            mouseLocation = new Point();
            mouseLocation.X = drgevent.X;
            mouseLocation.Y = drgevent.Y;
            // Drag coordinates arrive in screen space and must be converted to client space before
            // GetNodeAt can use them.
            mouseLocation = this.PointToClient(mouseLocation);
            TreeNode hoverNode = this.GetNodeAt(mouseLocation);
            if ((hoverNode != null) && (hoverNode is NavigationTreeNode))
            {
                // Retrieve the node that was dragged.
                TreeNode draggedNode = null;
                // When the payload is not a NavigationTreeNode, draggedNode stays null and the
                // effect becomes Move.
                if (drgevent.Data.GetDataPresent(typeof(NavigationTreeNode)))
                    draggedNode = (NavigationTreeNode)drgevent.Data.GetData(typeof(NavigationTreeNode));

                // Confirm that the node at the drop location is not the dragged node.
                if (draggedNode == null || draggedNode != hoverNode)
                    drgevent.Effect = DragDropEffects.Move;
                else
                    drgevent.Effect = DragDropEffects.None;
            }

            base.OnDragOver(drgevent);
        }

        /// <summary>
        /// The node itself is the drag payload, which is the type that OnDragEnter and OnDragDrop
        /// test for.
        /// </summary>
        protected override void OnItemDrag(ItemDragEventArgs e)
        {
            //Let's not allow root node to be draged
            if (e.Item == m_RootNode)
                return;
            // Initiate the DragDrop.
            this.DoDragDrop(e.Item, DragDropEffects.Move);

        }

        /// <summary>
        /// Only payloads carrying a NavigationTreeNode are accepted. Anything else gets None, so it
        /// can never be dropped.
        /// </summary>
        protected override void OnDragEnter(DragEventArgs drgevent)
        {
            if (drgevent.Data.GetDataPresent(typeof(NavigationTreeNode)))
            {

                drgevent.Effect = DragDropEffects.Move;

            }
            else
                drgevent.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Moves the dragged node under the node it is dropped on. Drops on empty space do nothing.
        /// </summary>
        protected override void OnDragDrop(DragEventArgs drgevent)
        {

            Point mouseLocation;
            mouseLocation = new Point();
            mouseLocation.X = drgevent.X;
            mouseLocation.Y = drgevent.Y;
            mouseLocation = this.PointToClient(mouseLocation);
            TreeNode hoverNode = this.GetNodeAt(mouseLocation);
            if (hoverNode != null)
            {

                NavigationTreeNode newNode = (NavigationTreeNode)drgevent.Data.GetData(typeof(NavigationTreeNode));

                // Walks up from the drop target. If the walk reaches the dragged node, the target
                // is that node or one of its descendants, and the drop is abandoned so no cycle is
                // created. Example: dropping A onto its child A1 goes A1, then A, matches, and
                // returns.
                TreeNode ancestor = hoverNode;
                while (ancestor != null && ancestor != newNode)
                    ancestor = ancestor.Parent;
                if (ancestor != null)
                    return;

                //change old parent's references
                newNode.DeleteNode();
                (hoverNode as NavigationTreeNode).AddExistentNode(newNode);
                if (m_Designer != null)
                    m_Designer.IsDirty = true;
            }


        }
        #endregion

        #region INavigationModel Members



        /// <summary>
        /// Returns the model's own root node, not the NavigationTreeNode wrapper that sits at the
        /// top of the tree.
        /// </summary>
        public INavigationNode RootNode
        {
            get { return m_NavigationModel.RootNode; }
        }

        #endregion

        #region INavigationModel Members


        /// <summary>
        /// Implemented explicitly, so the model name read or written through INavigationModel is
        /// the control's Name.
        /// </summary>
        string INavigationModel.Name
        {
            get
            {
                return this.Name;
            }
            set
            {
                this.Name = value;
            }
        }

        #endregion

        #region INavigationModel Members


        /// <summary>
        /// Unlike ModelName and UMID, this value lives only on the tree and is not passed to the
        /// wrapped model.
        /// </summary>
        public string STR_ID
        {
            get
            {
                return m_STR_ID;
            }
            set
            {
                m_STR_ID = value;
            }
        }

        #endregion

        #region IBaseModel Members

        public string ModelName
        {
            get
            {
                return m_NavigationModel.ModelName;
            }
            set
            {
                m_NavigationModel.ModelName = value;
            }
        }

        public string UMID
        {
            get
            {
                return m_NavigationModel.UMID;
            }
            set
            {
                m_NavigationModel.UMID = value;
            }
        }

        /// <summary>
        /// A fixed type tag for this model kind.
        /// </summary>
        public string Type
        {
            get { return "NavigationModel"; }
        }

        #endregion

        #region ICloneable Members

        public object Clone()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion
    }
}

namespace obleRix.NavigationDesigner.Properties
{
    // This class was auto-generated by the StronglyTypedResourceBuilder
    // class via a tool like ResGen or Visual Studio.
    // To add or remove a member, edit your .ResX file then rerun ResGen
    // with the /str option, or rebuild your VS project.
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {

        /// <summary>
        /// Created lazily on the first read of ResourceManager and reused afterwards.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;

        /// <summary>
        /// While null, lookups use the current thread's UI culture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // The manager is built once, with the resources embedded in this assembly under
                // the Properties.Resources name.
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("obleRix.NavigationDesigner.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Delete_Navigation_node
        {
            get
            {
                // GetObject returns null for a missing resource, so this property yields null
                // rather than throwing.
                object obj = ResourceManager.GetObject("Delete_Navigation_node", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Navigation_Designer
        {
            get
            {
                object obj = ResourceManager.GetObject("Navigation_Designer", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap New_Navigation_node
        {
            get
            {
                object obj = ResourceManager.GetObject("New_Navigation_node", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}

namespace obleRix.NavigationDesigner
{
    /// <summary>
    /// Builds on the default provider for NavigationTreeNode. Every descriptor it hands out is
    /// wrapped, so the property filter applies to all instances.
    /// </summary>
    public class NavigationTreeNodeTypeDescriptorProvider : TypeDescriptionProvider
    {
        public NavigationTreeNodeTypeDescriptorProvider()
            :
            base(TypeDescriptor.GetProvider(typeof(NavigationTreeNode)))
        {
        }

        /// <summary>
        /// Each call creates a new wrapping descriptor, which rebuilds the name list in its
        /// constructor.
        /// </summary>
        public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance)
        {
            ICustomTypeDescriptor parent = base.GetTypeDescriptor(objectType, instance);
            return new NavigationTreeNodeTypeDescriptor(parent);
        }


    }

    /// <summary>
    /// Filters properties by name against a whitelist taken from the NavigationNode type.
    /// </summary>
    public class NavigationTreeNodeTypeDescriptor : CustomTypeDescriptor
    {
        private List<string> m_ShowProperties;

        public NavigationTreeNodeTypeDescriptor(ICustomTypeDescriptor parent)
            : base(parent)
        {
            // The whitelist holds the names of all properties TypeDescriptor reports for
            // NavigationNode, gathered when the descriptor is constructed.
            m_ShowProperties = new List<string>();
            PropertyDescriptorCollection propertyDescriptors = TypeDescriptor.GetProperties(typeof(NavigationNode));
            foreach (PropertyDescriptor property in propertyDescriptors)
                m_ShowProperties.Add(property.Name);
        }

        /// <summary>
        /// Keeps only the inherited properties whose names appear in the whitelist, so a property
        /// NavigationNode lacks is hidden from the grid. Matching is by name only, so any property
        /// with a listed name passes, whatever its type.
        /// </summary>
        public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            PropertyDescriptorCollection properties =
                base.GetProperties(attributes);
            PropertyDescriptorCollection returnProperties = new PropertyDescriptorCollection(null);
            foreach (PropertyDescriptor property in properties)
            {
                if (m_ShowProperties.Contains(property.Name))
                    returnProperties.Add(property);
            }
            return returnProperties;
        }
    }

    /// <summary>
    /// Offers a fixed pair of commands, both bound to the same designer.
    /// </summary>
    public class ToolBarProvider : IToolBarCommandProvider
    {
        private INavigationDesigner m_NavigationDesigner = null;
        private IToolBarCommand[] m_Commands = null;

        public ToolBarProvider(INavigationDesigner designer)
        {
            m_NavigationDesigner = designer;
            // Index 0 is the new-node command and index 1 is the delete command; ToolBarCommands
            // returns this array in that order.
            m_Commands = new IToolBarCommand[2];
            m_Commands[0] = new NewNavigationNode(m_NavigationDesigner);
            m_Commands[1] = new DeleteNavigationNode(m_NavigationDesigner);

        }


        #region IToolBarCommandProvider Members

        public IToolBarCommand[] ToolBarCommands
        {
            get { return m_Commands; }
        }



        /// <summary>
        /// A constant identifier for this toolbar.
        /// </summary>
        public string ToolBarID
        {
            get { return "NavigationDesignerToolBar"; }
        }

        #endregion
    }
    /// <summary>
    /// The button caption and tooltip are looked up by key from cydeNex.Language, and the icon
    /// comes from the embedded resources.
    /// </summary>
    public class NewNavigationNode : AbstractToolbarButton
    {
        INavigationDesigner m_NavigationDesigner = null;
        public NewNavigationNode(INavigationDesigner designer)
            :
            base()
        {
            m_NavigationDesigner = designer;
            this.m_Name = cydeNex.Language.GetString("STR_NEW_NAVIGATION_NODE");
            this.m_ToolTip = cydeNex.Language.GetString("STR_NEW_NAVIGATION_NODE_TOOLTIP");
            this.m_Image = Resources.New_Navigation_node;

        }



        /// <summary>
        /// Does no work itself. It passes the command name and the designer to the factory, which
        /// chooses what runs.
        /// </summary>
        public override void Run()
        {
            tellaRio.Factory.ExecudeCommand("NewNavigationNode", m_NavigationDesigner);
        }
    }

    /// <summary>
    /// Built like NewNavigationNode, but with the delete keys, the delete icon and the delete
    /// command name.
    /// </summary>
    public class DeleteNavigationNode : AbstractToolbarButton
    {
        INavigationDesigner m_NavigationDesigner = null;
        public DeleteNavigationNode(INavigationDesigner designer)
            : base()
        {
            m_NavigationDesigner = designer;
            this.m_Name = cydeNex.Language.GetString("STR_DELETE_NAVIGATION_NODE");
            this.m_ToolTip = cydeNex.Language.GetString("STR_DELETE_NAVIGATION_NODE_TOOLTIP");
            this.m_Image = Resources.Delete_Navigation_node;

        }

        public override void Run()
        {
            tellaRio.Factory.ExecudeCommand("DeleteNavigationNode", m_NavigationDesigner);

        }
    }
}

namespace obleRix.NavigationDesigner
{
    /// <summary>
    /// Edits page references as strings and offers a list of portal pages as standard values.
    /// </summary>
    public class PageIDTypeConverter : TypeConverter
    {
        public PageIDTypeConverter()
            : base()
        {
        }

        public override bool IsValid(ITypeDescriptorContext context, object value)
        {
            return base.IsValid(context, value);
        }

        /// <summary>
        /// Strings are accepted as input; other source types fall back to the base converter.
        /// </summary>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {

            if (sourceType == typeof(String)) return true;
            return base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// A string is returned unchanged and null becomes the text "(none!)". Any other type goes
        /// to the base converter.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            if (value == null || value.GetType() == typeof(String))
            {
                if (value == null)
                    return "(none!)";
                else
                {
                    string val = (string)value;
                    return val;
                }

            }
            return base.ConvertFrom(context, culture, value);
        }

        /// <summary>
        /// Lists pages already referenced in the navigation first, then appends every remaining
        /// page from the page control model, each page once. Example: if the navigation uses P2 and
        /// the portal has P1, P2 and P3, the list is P2, P1, P3.
        /// </summary>
        public override StandardValuesCollection
            GetStandardValues(ITypeDescriptorContext context)
        {
            List<IPortalPage> pages = GetAllReferncedPages();

            foreach (IPortalPage page in oXPortalManager.Manager.Portal.PageControlModel.Pages)
                if (!pages.Contains(page))
                    pages.Add(page);
            StandardValuesCollection retPageIDs =
                new StandardValuesCollection(pages);
            return retPageIDs;
        }

        /// <summary>
        /// Returning true makes the property grid show GetStandardValues as a drop-down.
        /// </summary>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Starts from the portal's current navigation model, not from the tree being edited, so
        /// only saved model nodes count.
        /// </summary>
        private List<IPortalPage> GetAllReferncedPages()
        {
            List<IPortalPage> pages = new List<IPortalPage>();
            INavigationNode root = oXPortalManager.Manager.Portal.NavigationModel.RootNode;
            AddPage(root, pages);
            return pages;
        }

        /// <summary>
        /// The root's own page is collected too. Nodes without a page are skipped, and Contains
        /// stops a page used by several nodes from appearing twice.
        /// </summary>
        private void AddPage(INavigationNode navigationNode, List<IPortalPage> pages)
        {
            if (navigationNode.Page != null && !pages.Contains(navigationNode.Page))
                pages.Add(navigationNode.Page);
            foreach (INavigationNode childNode in navigationNode.Nodes)
                AddPage(childNode, pages);
        }
    }
}
