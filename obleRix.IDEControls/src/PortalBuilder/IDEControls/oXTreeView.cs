/*
 * A project tree in which only folder nodes accept drops, and whose folders are persisted as a
 * flat list of NodeData records in an XML file. Each node keeps in Path the chain of folder names
 * above it, starting at "Root\", so a folder's own key is Path + Text + "\". The expected order of
 * calls is AddRootNode, then LoadTreeStructure, then AddExistentNodeToDirectory for each project
 * item, then ExpandNodes. SaveTreeStructure recomputes every Path and rewrites the file, and
 * m_NodesCollection holds the records read by the lookups.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;
using System.Diagnostics;

namespace PortalBuilder.IDEControls
{
    /// <summary>
    /// Extended TreeView that provides Drag & Drop functionality.
    /// </summary>
    public class oXTreeView : TreeView
    {
        private ImageList imageList1;
        /// <summary>
        /// Null until AddRootNode runs; loading, saving, expanding and placing nodes all start from
        /// it.
        /// </summary>
        protected oXTreeNode m_RootNode = null;
        /// <summary>
        /// A bare file name has an empty directory part, so SaveTreeStructure does nothing until a
        /// path with a folder is assigned.
        /// </summary>
        private string m_SettingsPath = "oXTreeView.xml";
        private NodeDataCollection m_NodesCollection = new NodeDataCollection();
        private System.ComponentModel.IContainer components = null;

        public oXTreeView()
        {
            InitializeComponent();
            // Without AllowDrop the drag overrides below are never raised; Sorted keeps siblings
            // in alphabetical order by text, also after drops.
            this.AllowDrop = true;
            Sorted = true;
            ImageList = imageList1;
        }

        protected override void OnDragOver(DragEventArgs drgevent)
        {
            Point p = new Point();
            p.X = drgevent.X;
            p.Y = drgevent.Y;

            p = this.PointToClient(p);
            TreeNode targetNode = GetNodeAt(p);
            if (targetNode != null && targetNode is oXTreeNode)
            {
                TreeNode draggedNode = null;
                if (drgevent.Data.GetDataPresent(typeof(oXTreeNode)))
                    draggedNode = (oXTreeNode)drgevent.Data.GetData(typeof(oXTreeNode));

                // A node cannot be dropped on itself or on a node below it, and only directory
                // nodes accept a drop, so items never gain children this way.
                if (draggedNode != null && IsSameOrAncestor(draggedNode, targetNode))
                    drgevent.Effect = DragDropEffects.None;
                else
                {
                    if (((oXTreeNode)targetNode).IsDirectory)
                        drgevent.Effect = DragDropEffects.Move;
                    else
                        drgevent.Effect = DragDropEffects.None;
                }
            }

            base.OnDragOver(drgevent);
        }

        private static bool IsSameOrAncestor(TreeNode node, TreeNode target)
        {
            for (TreeNode n = target; n != null; n = n.Parent)
                if (n == node)
                    return true;
            return false;
        }

        protected override void OnItemDrag(ItemDragEventArgs e)
        {
            // The root node cannot be dragged; because base.OnItemDrag is not called, the ItemDrag
            // event is not raised for any item.
            if (e.Item == m_RootNode)
                return;
            DoDragDrop(e.Item, DragDropEffects.Move);
        }

        protected override void OnDragEnter(DragEventArgs drgevent)
        {
            if (drgevent.Data.GetDataPresent(typeof(oXTreeNode)))
            {
                drgevent.Effect = DragDropEffects.Move;
            }
            else
                drgevent.Effect = DragDropEffects.None;
        }

        protected override void OnDragDrop(DragEventArgs drgevent)
        {
            Point p = new Point();
            p.X = drgevent.X;
            p.Y = drgevent.Y;

            p = this.PointToClient(p);
            TreeNode targetNode = GetNodeAt(p);
            // A drop is delivered only while the effect is not None, which OnDragOver sets for
            // folders outside the dragged node's subtree.
            if (targetNode != null)
            {
                TreeNode draggedNode = (TreeNode)drgevent.Data.GetData(typeof(oXTreeNode));

                // A TreeNode can belong to only one collection at a time, so the node must leave
                // its old collection before Add places it under the target.
                draggedNode.Parent.Nodes.Remove(draggedNode);
                targetNode.Nodes.Add(draggedNode);
            }
        }

        protected override void OnAfterExpand(TreeViewEventArgs e)
        {
            OnExpandCollapse(e);
            base.OnAfterExpand(e);
        }

        protected override void OnAfterCollapse(TreeViewEventArgs e)
        {
            OnExpandCollapse(e);
            base.OnAfterCollapse(e);
        }

        /// <summary>
        /// Loads the tree structure from the xml file.
        /// </summary>
        public void LoadTreeStructure()
        {
            // The loaded records are kept for later lookups. Only directory records are rebuilt
            // here, starting at the "Root\" level, and items are placed later by
            // AddExistentNodeToDirectory.
            m_NodesCollection = LoadNodeData();
            NodeDataCollection data = GetDirectories(m_NodesCollection);
            BuildSubTree(m_RootNode, data, @"Root\");
        }

        /// <summary>
        /// Expands all nodes.
        /// </summary>
        public void ExpandNodes()
        {
            NodeDataCollection data = GetDirectories(m_NodesCollection);
            m_RootNode.Expand();
            ExpandNodes(m_RootNode, data);
        }

        /// <summary>
        /// Adds a node which already exists in project to it's directory node.
        /// The Method is used when loading template project.
        /// </summary>
        /// <param name="Node"></param>
        public void AddExistentNodeToDirectory(oXTreeNode Node)
        {
            // The saved folder is found by node text alone, and the first record with that text
            // decides. For example, Path "Root\Pages\" sends the node to the Pages folder directly
            // under Root.
            string path = GetNodePath(Node.Text);

            if (path != string.Empty)
            {
                oXTreeNode dirNode = GetDirectoryNode(m_RootNode, path);
                if (dirNode != null)
                    dirNode.Nodes.Add(Node);
                else
                    m_RootNode.Nodes.Add(Node);
            }
            else
                m_RootNode.Nodes.Add(Node);
        }

        /// <summary>
        /// Saves the tree structure to the xml file.
        /// </summary>
        public void SaveTreeStructure()
        {
            if (string.IsNullOrEmpty(SettingsPath))
                return;

            string Folder = Path.GetDirectoryName(SettingsPath);
            if (string.IsNullOrEmpty(Folder)) return;

            if (!Directory.Exists(Folder))
                Directory.CreateDirectory(Folder);

            // Rebuilding the records from the live tree also rewrites every node's Path, so later
            // lookups match the current layout.
            m_NodesCollection.Clear();

            CalculateNodePaths(@"Root\", m_RootNode, m_NodesCollection);
            FileStream File = new FileStream(SettingsPath, FileMode.Create);
            try
            {
                XmlSerializer xs = new XmlSerializer(typeof(NodeDataCollection));
                xs.Serialize(File, m_NodesCollection);
            }
            finally
            {
                if (File != null) { File.Close(); File.Dispose(); File = null; }
            }
        }

        public oXTreeNode AddNode(oXTreeNode Parent, bool IsDirectory)
        {
            oXTreeNode newNode = new oXTreeNode();

                // The parent is checked before anything is attached. The new node has empty text
                // and an empty Path until the next save.
                if (!Parent.IsDirectory)
                    throw new Exception("Can not add node to parent node which is not directory!");

            Parent.Nodes.Add(newNode);            

            // Plain items get no icon (-1); directories start with the closed-folder image at
            // index 0.
            newNode.ImageIndex = -1;
            newNode.SelectedImageIndex = -1;

            if (IsDirectory)
            {
                newNode.IsDirectory = true;
                newNode.ImageIndex = 0;
                newNode.SelectedImageIndex = 0;
            }
            
            Sort();            

            return newNode;
        }

        /// <summary>
        /// Adds the root node.
        /// </summary>
        public void AddRootNode()
        {
            // The text "Root" matches the "Root\" prefix that every saved path begins with. The
            // root itself is never written to the file, and calling this again adds a second root
            // that replaces m_RootNode.
            m_RootNode = new oXTreeNode("Root");
            m_RootNode.IsDirectory = true;
            Nodes.Add(m_RootNode);
        }

        /// <summary>
        /// Gets root node.
        /// </summary>
        public TreeNode RootNode
        { 
            get { return m_RootNode; } 
        }

        public string SettingsPath
        {
            get { return m_SettingsPath; }
            set { m_SettingsPath = value; }
        }

        /// <summary>
        /// Walks the children depth-first, recording each oXTreeNode with its parent's path, then
        /// recursing with the path extended by the node's text. For Root &gt; Pages &gt; Home,
        /// Pages gets "Root\" and Home gets "Root\Pages\"; plain TreeNode children and everything
        /// below them are skipped.
        /// </summary>
        private void CalculateNodePaths(string Path, TreeNode Parent, NodeDataCollection NodesData)
        {
            foreach (TreeNode node in Parent.Nodes)
            {
                if (node is oXTreeNode)
                {
                    oXTreeNode Node = node as oXTreeNode;
                    Node.Path = Path;
                    Debug.WriteLine(Path);
                    NodeData ND = new NodeData();
                    ND.IsDirectory = Node.IsDirectory;
                    ND.IsExpanded = Node.IsExpanded;
                    ND.Path = Node.Path;
                    ND.Text = node.Text;
                    NodesData.Add(ND);
                  
                    string newPath = Path + node.Text + "\\";
                    CalculateNodePaths(newPath, node, NodesData);
                }
            }
        }

        private void OnExpandCollapse(TreeViewEventArgs e)
        {
            if (e.Node is oXTreeNode)
            {
                oXTreeNode node = (oXTreeNode)e.Node;
                // The root keeps its image; other folders show index 1 (open) when expanded and 0
                // (closed) when collapsed, matching the key names set in InitializeComponent.
                if (node.IsDirectory && node != RootNode)
                {
                    if (e.Action == TreeViewAction.Collapse)
                    {
                        node.ImageIndex = 0;
                        node.SelectedImageIndex = 0;
                    }
                    else if (e.Action == TreeViewAction.Expand)
                    {
                        node.ImageIndex = 1;
                        node.SelectedImageIndex = 1;
                    }
                }
            }
        }

        private NodeDataCollection LoadNodeData()
        {
            NodeDataCollection NodesCollection = new NodeDataCollection();

            // A missing file is not an error: the empty collection leads LoadTreeStructure to
            // build no folders.
            if (!System.IO.File.Exists(SettingsPath))
                return NodesCollection;

            FileStream File = new FileStream(SettingsPath, FileMode.Open);
            try
            {
                XmlSerializer xs = new XmlSerializer(typeof(NodeDataCollection));
                NodesCollection = (NodeDataCollection)xs.Deserialize(File);
            }
            finally
            {
                if (File != null) { File.Close(); File.Dispose(); File = null; }
            }

            return NodesCollection;
        }

        private NodeDataCollection GetDirectories(NodeDataCollection NodesCollection)
        {
            NodeDataCollection NodesData = new NodeDataCollection();

            foreach (NodeData node in NodesCollection)
            {
                if (node.IsDirectory)
                    NodesData.Add(node);
            }

            return NodesData;
        }

        private void BuildSubTree(oXTreeNode Parent, NodeDataCollection NodesCollection, string Path)
        {
            foreach (NodeData nodeData in NodesCollection)
            {
                // Only records whose parent path equals the current level are added, and each
                // recursion extends the level by the new folder's name, so the whole list is
                // scanned once per created node.
                if (nodeData.Path == Path)
                {
                    oXTreeNode Node = new oXTreeNode();
                    Node.Text = nodeData.Text;                    
                    Node.IsDirectory = nodeData.IsDirectory;
                    
                    if (nodeData.IsExpanded)
                        Node.Expand();                    

                    // Every rebuilt node gets the closed-folder icon, whatever its saved expanded
                    // state.
                    Node.ImageIndex = 0;
                    Node.SelectedImageIndex = 0;                    
                    
                    Node.Path = Path;

                    Parent.Nodes.Add(Node);

                    string newPath = Path + nodeData.Text + "\\";
                    BuildSubTree(Node, NodesCollection, newPath);
                }
            }
        }

        private string GetNodePath(string p)
        {
            foreach (NodeData data in m_NodesCollection)
            {
                if (data.Text == p)
                    return data.Path;
            }

            return string.Empty;
        }

        private oXTreeNode GetDirectoryNode(oXTreeNode Parent, string Path)
        {
            foreach (oXTreeNode node in Parent.Nodes)
            {
                if (node.IsDirectory)
                {
                    if (node.Path + node.Text + "\\" == Path)
                        return node;

                    oXTreeNode n = GetDirectoryNode(node, Path);
                    if (n != null)
                        return n;
                }
            }

            return null;
        }

        private NodeData GetNodeDataByPath(string Path, NodeDataCollection NodesCollection)
        {
            foreach (NodeData data in NodesCollection)
            {
                if (data.Path + data.Text + "\\" == Path)
                    return data;
            }

            return null;
        }

        private void ExpandNodes(oXTreeNode ParentNode, NodeDataCollection NodesCollection)
        {
            // A node whose full path has no directory record, such as an item or an unsaved
            // folder, is neither expanded nor searched below.
            foreach (oXTreeNode node in ParentNode.Nodes)
            {
                NodeData expandedNodeData = GetNodeDataByPath(node.Path + node.Text + "\\", NodesCollection);
                if (expandedNodeData != null)
                {
                    if (expandedNodeData.IsExpanded)
                    {
                        node.Expand();
                    }
                    ExpandNodes(node, NodesCollection);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(oXTreeView));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Folder-Closed.ico");
            this.imageList1.Images.SetKeyName(1, "Folder.ico");
            // 
            // oXTreeView
            // 
            this.LineColor = System.Drawing.Color.Black;            
            this.ResumeLayout(false);

        }
        #endregion

    }
}
