/*
 * Shows a portal's pages in a sortable tree whose labels can be edited in place. Folder nodes
 * exist only in the tree; each page node is tied to its page by setting the node's Name to the
 * page UMID. Initialize builds the root and subscribes to the portal manager and saver events.
 * After that, PortalLoaded rebuilds the whole tree, the page and startup-page events update single
 * nodes, and PortalSaved writes the folder layout. Renaming, right-click menus and opening by
 * double-click all start from the selected node, which is resolved to a page by matching its text
 * against PageName and cached in m_SelectedPage.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using PortalBuilder.IDEControls;
using PortalBuilder.PagesPad.Properties;
using PortalBuilder.IDE;
using PortalBuilder.Model;
using PortalBuilder.IDEServices;
using PortalBuilder.Base;
using System.Diagnostics;
using System.Threading;

namespace PortalBuilder.PagesPad
{
    public class PagesTreeView : oXTreeView
    {
        /// <summary>
        /// Page last resolved from the tree selection; written by GetPageFromSelectedNode and
        /// OnMouseDown and read by the rename path and the SelectedPage property.
        /// </summary>
        private IPortalPage m_SelectedPage = null;
        /// <summary>
        /// Set to true when a label edit starts and back to false when it ends.
        /// </summary>
        private bool m_Editing = false;
        /// <summary>
        /// Matches the signature of Sort so the sort can be posted back to the control's own thread
        /// with BeginInvoke.
        /// </summary>
        private delegate void SortDelegate();

        public PagesTreeView()
        {
            // Images are added in triples of plain, role startup and portal startup for each page
            // kind, because SetImageIndex picks a base index per kind and adds 1 or 2 for the
            // startup states; inserting or reordering an image here shifts every index used there.
            ImageList.Images.Add(Resources.New_Page);
            ImageList.Images.Add(Resources.New_Page_Role);
            ImageList.Images.Add(Resources.New_Page_Startup);
            ImageList.Images.Add(Resources.Insert_Page);
            ImageList.Images.Add(Resources.Insert_Page_Role);
            ImageList.Images.Add(Resources.Insert_Page_Startup);
            ImageList.Images.Add(Resources.Preview_Page);
            ImageList.Images.Add(Resources.Preview_Page_Role);
            ImageList.Images.Add(Resources.Preview_Page_Startup); 
            ImageList.Images.Add(Resources.Select_Page);
            ImageList.Images.Add(Resources.Select_Page_Role);
            ImageList.Images.Add(Resources.Select_Page_Startup); 
            ImageList.Images.Add(Resources.Pages);

            // In-place renaming is allowed, with OnBeforeLabelEdit and OnAfterLabelEdit deciding
            // which edits are accepted.
            LabelEdit = true;
            Sorted = true;
        }

        /// <summary>
        /// Open Page On DoubleClick
        /// </summary>
        /// <param name="e"></param>
        protected override void OnDoubleClick(EventArgs e)
        {
            try
            {
                IPagesPad PagesPad = null;
                // The pad is looked up by its "PagesPad" key; if it is missing or of another type
                // the as-cast yields null, the next call throws, and ShowError reports it, so
                // base.OnDoubleClick runs only after the page was opened.
                PagesPad = oXWorkSpace.WorkSpace.Pads["PagesPad"] as IPagesPad;
                PagesPad.OpenSelectedPage();
                base.OnDoubleClick(e);
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
        }

        /// <summary>
        /// Cancel editing of the root node
        /// </summary>
        /// <param name="e"></param>
        protected override void OnBeforeLabelEdit(NodeLabelEditEventArgs e)
        {
            try
            {
                Debug.WriteLine("OnBeforeLabelEdit in");
                // The root label can never be edited; the edit is cancelled before the user can
                // type.
                if (e.Node == RootNode)
                {
                    Debug.WriteLine("OnBeforeLabelEdit. IsRootNode");
                    e.CancelEdit = true;
                }
                m_Editing = true;
                base.OnBeforeLabelEdit(e);
                Debug.WriteLine("OnBeforeLabelEdit out");
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
        }

        /// <summary>
        /// Update Page
        /// </summary>
        /// <param name="e"></param>
        protected override void OnAfterLabelEdit(NodeLabelEditEventArgs e)
        {
            try
            {
                Debug.WriteLine("OnAfterLabelEdit in");
                m_Editing = false;
                // Checks run in order: no selection, a null label (the edit was cancelled) or an
                // empty one, then the root node; each of them cancels, so the node keeps its old
                // text.
                if (SelectedNode == null)
                {
                    e.CancelEdit = true;
                    Debug.WriteLine("OnAfterLabelEdit. SelectedNode = null");
                    return;
                }

                if (e.Label == null || e.Label == string.Empty)
                {
                    Debug.WriteLine("OnAfterLabelEdit. Label Is Empty");
                    e.CancelEdit = true;
                    return;
                }

                if (SelectedNode == RootNode)
                {
                    Debug.WriteLine("OnAfterLabelEdit. SelectedNode Is RootNode");
                    e.CancelEdit = true;
                    return;
                }

                oXTreeNode SelectedTreeNode = (oXTreeNode)SelectedNode;
                // Folders live only in the tree, so renaming one just sets the node text and
                // leaves the page model unchanged.
                if (SelectedTreeNode.IsDirectory)
                {
                    SelectedTreeNode.Text = e.Label;
                }
                else
                {
                    // The node text still holds the old name at this point, so the lookup finds
                    // the page that is being renamed.
                    GetPageFromSelectedNode();
                    Debug.WriteLine("OnAfterLabelEdit. GetPageFromSelectedNode");

                    if (m_SelectedPage != null)
                    {
                        Debug.WriteLine("OnAfterLabelEdit. SelectedPage != null");
                        INamingService NamingService = (INamingService)oXIDEServices.Services.GetService(typeof(INamingService));
                        // The new name is checked against every page in the portal, and a match
                        // cancels the edit with an error message.
                        if (NamingService.NameExsist(oXPortalManager.Manager.Portal.PageControlModel.Pages, e.Label))
                        {
                            MessageBox.Show(cydeNex.Language.GetString("STR_PAGE_NAME_EXISTENT"), cydeNex.Language.GetString("STR_PORTAL_BUILDER"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            e.CancelEdit = true;
                        }
                        else
                            if ((bool)tellaRio.Factory.ExecudeCommand("IsContainsInvalidChars", e.Label))
                            {
                                // A name that the IsContainsInvalidChars command flags is rejected
                                // and the node keeps its old label.
                                MessageBox.Show(cydeNex.Language.GetString("STR_PAGENAME_INVALID_CHARS") +": " + e.Label);
                                e.CancelEdit = true;
                                return;
                            }
                            else
                            {
                                // Renames the model page, then retitles each open designer whose
                                // Model is this same page object and marks it dirty. For example,
                                // renaming Home to Start changes the window title of an open Home
                                // designer to Start.
                                m_SelectedPage.PageName = e.Label;
                                foreach (IWindowContent WindowContent in oXWorkSpace.WorkSpace.WindowContents)
                                {
                                    if (WindowContent is IModelDesigner)
                                    {
                                        IModelDesigner ModelDesigner = (IModelDesigner)WindowContent;
                                        if (ModelDesigner.Model == m_SelectedPage)
                                        {
                                            WindowContent.WorkspaceWindow.Title = e.Label;
                                            WindowContent.IsDirty = true;
                                        }
                                    }
                                }
                            }
                    }
                }

                // Reached after folder renames and page renames alike, so the portal is flagged as
                // changed in both cases.
                oXPortalManager.Manager.IsDirty = true;
                base.OnAfterLabelEdit(e);
                // The accepted label is applied to the node only after AfterLabelEdit returns, so
                // sorting here would place the node by its old text. A short-lived thread posts
                // Sort through BeginInvoke, and Sort then runs on the UI thread once the edit has
                // finished.
                Thread FixSort = new Thread(SortThread);
                FixSort.Start();
                Debug.WriteLine("OnAfterLabelEdit Out.");
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
        }

        private void SortThread()
        {
            // BeginInvoke queues Sort on the thread that owns the control and returns at once, so
            // this worker thread ends straight away.
            BeginInvoke(new SortDelegate(this.Sort));
        }

        /// <summary>
        /// Select Context Menu
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            try
            {
                // A right-click first moves the selection to the node under the pointer, so menu
                // commands act on that node and not on the previous selection.
                if (e.Button == MouseButtons.Right)
                {
                    if (oXPortalManager.Manager.Portal != null)
                    {
                        oXTreeNode selNode = (oXTreeNode)GetNodeAt(e.Location);
                        if (selNode != null)
                        {
                            SelectedNode = selNode;
                            m_SelectedPage = GetPageByName(selNode.Text);
                            // Folder nodes get the folder menu with the node as its argument. Page
                            // nodes get the page menu with the page found by name, which is null
                            // if no page has that text.
                            if (selNode.IsDirectory)
                            {
                                IMenuService oXContextMenu = (IMenuService)oXIDEServices.Services.GetService(typeof(IMenuService));
                                oXContextMenu.ShowContextMenu("PortalBulder\\PagesPad\\ConextMenu\\Pages\\", selNode, this, e.Location);
                            }
                            else
                            {
                                IMenuService oXContextMenu = (IMenuService)oXIDEServices.Services.GetService(typeof(IMenuService));
                                oXContextMenu.ShowContextMenu("PortalBulder\\PagesPad\\ConextMenu\\Page\\", m_SelectedPage, this, e.Location);
                            }
                        }
                    }
                }
                base.OnMouseDown(e);
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
        }

        /// <summary>
        /// Fires oXPortalManager.IsDirty
        /// </summary>
        /// <param name="drgevent"></param>
        protected override void OnDragDrop(DragEventArgs drgevent)
        {
            // A drop onto the tree marks the portal dirty; the drop itself is left to the base
            // class.
            oXPortalManager.Manager.IsDirty = true;
            base.OnDragDrop(drgevent);
        }
        #region Public
        /// <summary>
        /// Resolves the page again from the current selection on each read, so it follows the
        /// selection; a folder node gives null.
        /// </summary>
        public IPortalPage SelectedPage
        {
            get
            {
                GetPageFromSelectedNode();
                return m_SelectedPage;
            }
        }
        #endregion
        #region Private
        /// <summary>
        /// Get Page By name
        /// </summary>
        /// <param name="Name"></param>
        /// <returns>Page</returns>
        private IPortalPage GetPageByName(string Name)
        {
            // Linear search by display name; the first page with an equal PageName is returned,
            // and null means there is no match.
            foreach (IPortalPage portalPage in oXPortalManager.Manager.Portal.PageControlModel.Pages)
                if (portalPage.PageName == Name) return portalPage;
            return null;
        }
        /// <summary>
        /// Get Page By UMID
        /// </summary>
        /// <param name="UMID"></param>
        /// <returns>Page</returns>
        private IPortalPage GetPageByUMID(string UMID)
        {
            // The same linear search, keyed on UMID, which is the value stored in each page node's
            // Name.
            foreach (IPortalPage portalPage in oXPortalManager.Manager.Portal.PageControlModel.Pages)
                if (portalPage.UMID == UMID) return portalPage;
            return null;
        }
        /// <summary>
        /// Returns Seleted Page From the selected Node
        /// </summary>
        /// <returns>Page</returns>
        private IPortalPage GetPageFromSelectedNode()
        {
            // With no selection it returns null and leaves m_SelectedPage as it was. Otherwise the
            // field is cleared first, so a folder or an unmatched name yields null; if several
            // pages share the name, the last one in the collection is kept.
            if (SelectedNode == null) return null;
            m_SelectedPage = null;
            oXTreeNode Node = (oXTreeNode)SelectedNode;
            if (Node.IsDirectory) return m_SelectedPage;
            foreach (IPortalPage portalPage in oXPortalManager.Manager.Portal.PageControlModel.Pages)
                if(portalPage.PageName == Node.Text)
                    m_SelectedPage = portalPage;
            return m_SelectedPage;
        }
        /// <summary>
        /// Get TreeNode By Page
        /// </summary>
        /// <param name="ParentNode"></param>
        /// <param name="Page"></param>
        /// <returns>TreeNode</returns>
        internal oXTreeNode GetNodeByPage(oXTreeNode ParentNode,IPortalPage Page)
        {
            // Depth-first search below ParentNode for the node whose Name equals the page's UMID,
            // so pages inside nested folders are found; a null page or no match returns null.
            if (Page == null) return null;
            foreach (oXTreeNode Node in ParentNode.Nodes)
            {
                if (Node.Name == Page.UMID) return Node;
                oXTreeNode PageNode = GetNodeByPage(Node,Page);
                if (PageNode != null) return PageNode;
            }
            return null;
        }
        /// <summary>
        /// Eval Node Image
        /// </summary>
        /// <param name="portalPage"></param>
        /// <param name="Node"></param>
        /// <param name="IsPortalStartup"></param>
        /// <param name="IsRoleStartup"></param>
        private void SetImageIndex(IPortalPage portalPage, oXTreeNode Node, bool IsPortalStartup, bool IsRoleStartup)
        {
            // The base index is chosen by page kind, checked in the order insert, preview, select,
            // otherwise plain, so a page matching several kinds takes the first. Role startup adds
            // 1 and portal startup adds 2; the portal check runs last and wins when both are true.
            // Example: a preview page that is both gets 8 + 2 = 10.
            int ImageIndex=0;
            if (portalPage is IPortalInsertPage)
            {
                Node.ImageIndex = 5;
                Node.SelectedImageIndex = 5;
                ImageIndex = 5;
            }
            else if (portalPage is IPortalPreviewPage)
            {
                Node.ImageIndex = 8;
                Node.SelectedImageIndex = 8;
                ImageIndex = 8;
            }
            else if (portalPage is IPortalSelectPage)
            {
                Node.ImageIndex = 11;
                Node.SelectedImageIndex = 11;
                ImageIndex = 11;
            }
            else
            {
                Node.ImageIndex = 2;
                Node.SelectedImageIndex = 2;
                ImageIndex = 2;
            }
            
            if (IsRoleStartup)
            {
                Node.ImageIndex = ImageIndex + 1;
                Node.SelectedImageIndex = ImageIndex + 1;
            }
            if (IsPortalStartup)
            {
                Node.ImageIndex = ImageIndex + 2;
                Node.SelectedImageIndex = ImageIndex + 2;
            }
        }
        /// <summary>
        /// Show Debug Information
        /// </summary>
        /// <param name="Ex"></param>
        private void ShowError(Exception Ex)
        {
            // Shows the exception's full ToString text, stack trace included, in a message box.
            MessageBox.Show(Ex.ToString());
        }
        #endregion
        #region Public
        /// <summary>
        /// Initialize the PagePad
        /// </summary>
        public void Initialize()
        {
            // Creates the root node and attaches the handlers, so it has to run before a portal is
            // loaded; each call subscribes every handler again.
            try
            {
                AddRootNode();
                RootNode.Text = cydeNex.Language.GetString("STR_PAGES");
                RootNode.ImageIndex = 14;
                RootNode.SelectedImageIndex = 14;
                oXPortalManager.Manager.PortalLoaded += new EventHandler(Manager_PortalLoaded);
                oXPortalManager.Manager.PortalUnloaded += new EventHandler(Manager_PortalUnloaded);
                oXPortalManager.Manager.PageAdded += new PortalBuilder.PortalManager.PortalPageDelegate(Manager_PageAdded);
                oXPortalManager.Manager.PageRemoved += new PortalBuilder.PortalManager.PortalPageDelegate(Manager_PageRemoved);
                oXPortalManager.Manager.RoleStartupPageChanged += new PortalBuilder.PortalManager.PortalRoleStartupPageDelegate(Manager_RoleStartupPageChanged);
                oXPortalManager.Manager.PortalStartupPageChanged += new PortalBuilder.PortalManager.PortalStartupPageDelegate(Manager_PortalStartupPageChanged);
                oXPortalSaver.Saver.PortalSaved += new EventHandler(Saver_PortalSaved);
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
        }
        /// <summary>
        /// Add Directory To TreeView
        /// </summary>
        /// <param name="Parent"></param>
        /// <param name="Name"></param>
        public void AddDirectory(oXTreeNode Parent, string Name)
        {
            try
            {
                // Adds the folder under Parent, re-sorts so it lands in order, and marks the
                // portal dirty.
                oXTreeNode DirNode = AddNode(Parent,true);
                DirNode.Text = Name;
                Sort();
                oXPortalManager.Manager.IsDirty = true;
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
        }
        /// <summary>
        /// Check if Directory Already Exists
        /// </summary>
        /// <param name="Name"></param>
        /// <returns></returns>
        public bool DirectoryExists(string Name, oXTreeNode Parent)
        {
            // Searches folders at any depth below Parent, not only its direct children, comparing
            // names exactly and case-sensitively; page nodes are skipped.
            foreach (oXTreeNode DirNode in Parent.Nodes)
            {
                if (DirNode.IsDirectory)
                {
                    if (DirNode.Text == Name)
                        return true;
                    else
                    {
                        bool Result = DirectoryExists(Name, DirNode);
                        if (Result)
                            return Result;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Delete Directory
        /// </summary>
        /// <param name="DirNode"></param>
        public void DeleteDirectory(oXTreeNode DirNode)
        {
            // Children are copied to an array first because the recursive call removes sub-folder
            // nodes from DirNode.Nodes while this loop runs. Each page inside is removed from the
            // portal by its UMID, and the folder node itself is removed last.
            TreeNode[] ChildNodes = new TreeNode[DirNode.Nodes.Count];
            DirNode.Nodes.CopyTo(ChildNodes, 0);
            foreach (oXTreeNode Node in ChildNodes)
            {
                if (Node.IsDirectory)
                {
                    DeleteDirectory(Node);
                }
                else
                {
                    IPortalPage Page = GetPageByUMID(Node.Name);
                    if (Page != null)
                        oXPortalManager.Manager.RemovePage(Page);
                }
            }
            DirNode.Remove();
            oXPortalManager.Manager.IsDirty = true;
        }
        /// <summary>
        /// Delete Page/Node
        /// </summary>
        /// <param name="Page"></param>
        public void DeletePage(IPortalPage Page)
        {
            // Removes only the tree node found by UMID and leaves the model page alone; a page
            // without a node is ignored.
            oXTreeNode Node = GetNodeByPage((oXTreeNode)RootNode, Page);
            if (Node != null)
                Node.Remove();
        }
        #endregion
        #region Manager
        /// <summary>
        /// Populates TreeView With Portal Pages On Portal Loa
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Manager_PortalLoaded(object sender, EventArgs e)
        {
            try
            {
                // Rebuilds from scratch: it clears the tree, points SettingsPath at the portal's
                // folder layout file and loads it, then adds one node per page and lets
                // AddExistentNodeToDirectory place that node. Example: a PortalDirectory of C:\P
                // gives C:\P\Designer\Pages\PagesTreeView.xml.
                RootNode.Nodes.Clear();
                SettingsPath = oXPortalManager.Manager.PortalDirectory + "\\Designer\\Pages\\PagesTreeView.xml";
                LoadTreeStructure();
                // BeginUpdate and EndUpdate suppress redrawing while many nodes are added.
                BeginUpdate();
                foreach (IPortalPage portalPage in oXPortalManager.Manager.Portal.PageControlModel.Pages)
                {
                    oXTreeNode Node = new oXTreeNode();
                    Node.Text = portalPage.PageName;
                    Node.Name = portalPage.UMID;

                    // Portal startup means being the single PortalStartupPage; role startup is
                    // true when the page is the startup value for at least one role in
                    // RoleStartupPage.
                    bool IsPortalStartup = oXPortalManager.Manager.Portal.PageControlModel.PortalStartupPage == portalPage ? true : false;
                    bool IsRoleStartup = oXPortalManager.Manager.Portal.PageControlModel.RoleStartupPage.ContainsValue((PortalPage)portalPage);
                    SetImageIndex(portalPage, Node, IsPortalStartup, IsRoleStartup);
                    AddExistentNodeToDirectory(Node);
                }
                ExpandNodes();
                EndUpdate();
                Sort();
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
        }

        private void Manager_PortalUnloaded(object sender, EventArgs e)
        {
            RootNode.Nodes.Clear();
        }

        private void Manager_PageAdded(IPortalPage portalPage)
        {
            try
            {
                // A new page goes into the selected folder; if a page or nothing is selected, it
                // goes under the root. Example: with a page node selected, the new page is added
                // at the top level, not next to that page.
                oXTreeNode Parent = (oXTreeNode)SelectedNode;
                if (Parent == null)
                    Parent = (oXTreeNode)RootNode;
                else
                    if (!Parent.IsDirectory)
                        Parent = (oXTreeNode)RootNode;
                oXTreeNode Node = AddNode(Parent,false);
                Node.Name = portalPage.UMID;
                Node.Text = portalPage.PageName;
                // New pages start with the plain icon of their kind.
                SetImageIndex(portalPage, Node, false, false);
                Sort();
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
        }

        private void Manager_PageRemoved(IPortalPage portalPage)
        {
            try
            {
                // Removes the page's node wherever it sits in the folder tree.
                oXTreeNode Node = GetNodeByPage((oXTreeNode)RootNode, portalPage);
                Node.Remove();
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
        }

        private void Manager_PortalStartupPageChanged(IPortalPage NewStartupPage, IPortalPage OldStartupPage)
        {
            try
            {
                oXTreeNode OldNode= GetNodeByPage((oXTreeNode)RootNode, OldStartupPage);
                if (OldNode != null)
                {
                    // The old startup page drops back to its plain or role startup icon.
                    SetImageIndex(OldStartupPage, OldNode, false, oXPortalManager.Manager.Portal.PageControlModel.RoleStartupPage.ContainsValue((PortalPage)OldStartupPage));
                }

                // The new startup page is drawn with the portal startup icon and the role flag
                // passed as false.
                oXTreeNode NewNode = GetNodeByPage((oXTreeNode)RootNode, NewStartupPage);
                if (NewStartupPage != null)
                {
                    SetImageIndex(NewStartupPage, NewNode, true, false);
                }
                // Forces a repaint so the changed icons appear.
                Invalidate();
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
        }

        private void Manager_RoleStartupPageChanged(IPortalPage Page, int RoleID, bool IsStartup)
        {
            try
            {
                oXTreeNode Node = GetNodeByPage((oXTreeNode)RootNode, Page);
                // The portal startup state is kept so its icon stays when a role setting changes
                // on that page.
                if (Node != null)
                    SetImageIndex(Page, Node, oXPortalManager.Manager.Portal.PageControlModel.PortalStartupPage == Page, IsStartup);
                Invalidate();
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
        }
        #endregion
        #region Saver
        private void Saver_PortalSaved(object sender, EventArgs e)
        {
            // The folder layout is written each time the portal is saved, which keeps it in step
            // with the saved pages.
            SaveTreeStructure();
        }
        #endregion
    }
}
