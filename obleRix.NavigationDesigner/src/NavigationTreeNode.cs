/*
 * Shows each navigation menu item as a Windows Forms tree node and lets its settings be edited in
 * a property grid. The node keeps no menu data of its own: each property reads and writes the
 * wrapped INavigationNode. Some setters also update the node's display text or the tree's image
 * list. The node's Nodes property returns the menu item's child collection, and ChildNodes returns
 * the tree's child nodes, so adding or removing a child must change both. PagePropertyEditor is
 * the drop-down for the Page property: it walks the whole menu from its root and lists only pages
 * that no item links to.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using PortalBuilder.Model;
using System.ComponentModel;
using PortalBuilder.Editors;
using System.Drawing.Design;
using PortalBuilder.Base;
using PortalBuilder.IDE;
using PortalBuilder.PortalServices;


namespace obleRix.NavigationDesigner
{
    /// <summary>
    /// Wraps one menu item for display in the tree. Every property reads and writes that menu item,
    /// so changes made in the grid go straight to the menu item.
    /// </summary>
    [TypeDescriptionProvider(typeof(NavigationTreeNodeTypeDescriptorProvider))]
    public class NavigationTreeNode : TreeNode, INavigationNode, IRequestPermissions, IBaseModel, ICloneable, IRequestPermissions2
    {
        private INavigationNode m_NavigationNode = null;
        private string m_STR_ID = string.Empty;
        private List<IRequestPermissionItem> m_PermissionItems = new List<IRequestPermissionItem>();

        /// <summary>
        /// Text is first set to the item's name. Setting STR_ID then replaces it with the
        /// translated string when the item has a string ID.
        /// </summary>
        public NavigationTreeNode(INavigationNode navigationNode)
        {
            m_NavigationNode = navigationNode;
            Text = m_NavigationNode.Name;
            STR_ID = m_NavigationNode.STR_ID;
        }

        ~NavigationTreeNode()
        {
        }

        public TreeNodeCollection ChildNodes
        {
            get { return base.Nodes; }
        }

        /// <summary>
        /// Adds the new item to this item's menu children and a new tree node to this node's tree
        /// children. The tree node is attached before ImagePath is set because the ImagePath setter
        /// uses the node's TreeView to reach the tree's image list.
        /// </summary>
        public NavigationTreeNode AddNode(INavigationNode navigationNode)
        {
            (this.Nodes as INavigationNodeCollection).Add(navigationNode);            
            NavigationTreeNode node = new NavigationTreeNode(navigationNode);
            ChildNodes.Add(node);
            if (!string.IsNullOrEmpty(navigationNode.ImagePath))
                node.ImagePath = navigationNode.ImagePath;
            return node;
        }

        /// <summary>
        /// Removes the menu item from its parent menu item and this node from its parent tree node,
        /// then marks the portal as changed. The parent tree node must be a NavigationTreeNode, or
        /// the cast gives null and the call throws.
        /// </summary>
        public void DeleteNode()
        {
            (this.Parent as NavigationTreeNode).Nodes.Remove(m_NavigationNode);
            (this.Parent as NavigationTreeNode).ChildNodes.Remove(this);
            oXPortalManager.Manager.IsDirty = true;
        }

        /// <summary>
        /// Adds the given tree node to this item's menu children, as an INavigationNode, and also
        /// to the tree's child nodes.
        /// </summary>
        public void AddExistentNode(NavigationTreeNode Node)
        {
            this.Nodes.Add(Node);
            this.ChildNodes.Add(Node);
        }

        [TypeConverter(typeof(PageIDTypeConverter))]
        [Editor(typeof(PagePropertyEditor), typeof(UITypeEditor))]
        public IPortalPage Page
        {
            get { return m_NavigationNode.Page; }
            set { this.m_NavigationNode.Page = value; }
        }

        [Browsable(false)]
        public INavigationNode ParentNode
        {
            get { return this.m_NavigationNode.ParentNode; }
            set { this.m_NavigationNode.ParentNode = value; }
        }

        [Browsable(false)]
        public INavigationModel Navigation
        {
            get { return this.m_NavigationNode.Navigation; }
            set { this.m_NavigationNode.Navigation = value; }
        }

        /// <summary>
        /// Hides TreeNode.Nodes and returns the menu item's child collection instead. Use
        /// ChildNodes to reach the child tree nodes.
        /// </summary>
        [Browsable(false)]
        public new INavigationNodeCollection Nodes
        {
            get { return this.m_NavigationNode.Nodes; }
            set { this.m_NavigationNode.Nodes = value; }
        }

        public string Description
        {
            get { return this.m_NavigationNode.Description; }
            set { this.m_NavigationNode.Description = value; }
        }

        [Editor(typeof(ImagePathPropertyEditor), typeof(UITypeEditor))]
        public string ImagePath
        {
            get { return this.m_NavigationNode.ImagePath; }
            // After storing the path, registers this node with the owning NavigationTree's image
            // list. The node must already be in such a tree.
            set
            {
                this.m_NavigationNode.ImagePath = value;
                (this.TreeView as NavigationTree).NavigationImageList.AddImage(this);
            }
        }

        public new string Name
        {
            get { return this.m_NavigationNode.Name; }
            // The name is shown as Text only when the item has no string ID, because a translated
            // string takes priority.
            set
            {
                this.m_NavigationNode.Name = value;
                if(string.IsNullOrEmpty(this.STR_ID))
                    this.Text = value;
            }
        }

        [TypeConverter("PortalBuilder.Editors.StringIDTypeConverter, obleRix.LanguageEditor")]
        [Editor("PortalBuilder.Editors.StringIDPropertyEditor, obleRix.LanguageEditor", typeof(UITypeEditor))]
        public string STR_ID
        {
            get { return m_NavigationNode.STR_ID; }
            // An empty ID makes Text fall back to Name. Any other ID is looked up through the
            // language service, and the result becomes Text.
            set
            {
                m_STR_ID = value;
                m_NavigationNode.STR_ID = value;
                if (string.IsNullOrEmpty(STR_ID))
                    Text = Name;
                else
                {
                    ILanguageService languageService = oXPortalServices.Services.GetService(typeof(ILanguageService)) as ILanguageService;
                    Text = languageService.GetString(STR_ID);
                }
            }
        }

        #region IRequestPermissions
        /// <summary>
        /// The members in these regions reach the menu item through its interfaces. If the item
        /// does not implement one of them, the as cast gives null and access throws.
        /// </summary>
        [Browsable(false)]
        public List<int> Permissions
        {
            get { return (m_NavigationNode as IRequestPermissions).Permissions; }
        }
        #endregion

        #region IBaseModel
        [Browsable(false)]
        public string ModelName
        {
            get { return (m_NavigationNode as IBaseModel).ModelName; }
            set { (m_NavigationNode as IBaseModel).ModelName = value; }
        }

        [Browsable(false)]
        public string UMID
        {
            get { return (m_NavigationNode as IBaseModel).UMID; }
            set { (m_NavigationNode as IBaseModel).UMID = value; }
        }

        [Browsable(false)]
        public string Type
        {
            get { return (m_NavigationNode as IBaseModel).Type; }
        }

        #endregion

        #region IRequestPermissions2
        [Editor("PortalBuilder.Editors.RequestPermissionEditor, obleRix.Editors", typeof(UITypeEditor))]
        public List<IRequestPermissionItem> PermissionItems
        {
            get { return (m_NavigationNode as IRequestPermissions2).PermissionItems; }           
        }
        #endregion
    }

    /// <summary>
    /// Drop-down editor that offers only pages no menu item links to yet. For example, with pages
    /// A, B and C, where the root links to A and a child item links to C, only B is listed.
    /// </summary>
    public class PagePropertyEditor : UITypeEditor
    {
        //provide a drop down editor
        private IWindowsFormsEditorService editorService = null;
        private ListBox listBox = null;
        private ITypeDescriptorContext mContex = null;

        public PagePropertyEditor()
        {
        }

        ~PagePropertyEditor()
        {
        }

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        /// <summary>
        /// DropDownControl blocks until the list closes. The chosen page is then written to the
        /// edited node and also returned. If nothing was selected, the node keeps its page, which
        /// is written back and returned. The node's own current page is not listed, because the
        /// node itself already links to it.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            mContex = context;
            
            if (provider != null)
            {
                this.editorService = provider.GetService(typeof(IWindowsFormsEditorService))
                    as IWindowsFormsEditorService;
            }            

            if (this.editorService != null && mContex.Instance != null)
            {
                listBox = new ListBox();
                listBox.DoubleClick += new EventHandler(listBox_DoubleClick);

                List<IPortalPage> pageList = GetAllReferncedPages();
                //Add unreferenced pages    
                foreach (IPortalPage page in oXPortalManager.Manager.Portal.PageControlModel.Pages)
                {
                    if (!pageList.Contains(page))
                        listBox.Items.Add(page);
                }

                // Shows the list and returns only after the drop-down closes, either by
                // double-click or by clicking outside it.
                this.editorService.DropDownControl(this.listBox);

                IPortalPage selectedPage = listBox.SelectedItem as IPortalPage ?? value as IPortalPage;
                listBox.Items.Clear();
                (mContex.Instance as INavigationNode).Page = selectedPage;
                listBox.DoubleClick -= new EventHandler(listBox_DoubleClick);
                listBox.Dispose();
                return selectedPage;
            }

            // Used when there is no editor service or no instance, and leaves the value to the
            // base editor.
            return base.EditValue(context, provider, value);
        }
        
        private void listBox_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking closes the list only when the clicked entry is a page.
            if (listBox.SelectedItem is IPortalPage)
                editorService.CloseDropDown();
        }

        private List<IPortalPage> GetAllReferncedPages()
        {
            List<IPortalPage> pageList = new List<IPortalPage>();
            INavigationNode nodeRoot = oXPortalManager.Manager.Portal.NavigationModel.RootNode;
            this.AddPage(nodeRoot, pageList);                
            return pageList;
        }

        /// <summary>
        /// Depth-first walk over the menu that collects every linked page. A page linked from
        /// several items is added once for each of them.
        /// </summary>
        private void AddPage(INavigationNode navigationNode, List<IPortalPage> pages)
        {
            if (navigationNode.Page != null)
                pages.Add(navigationNode.Page);

            foreach (INavigationNode node in navigationNode.Nodes)
            {
                AddPage(node, pages);
            }
        }
    }
}
