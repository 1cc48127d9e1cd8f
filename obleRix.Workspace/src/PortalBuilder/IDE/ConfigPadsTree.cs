/*
 * Builds a tree of config pads from a ConfigPadCollection, keyed by backslash-separated paths that
 * start at `Config\`. The public BuildConfigTree stores the collection, and the private overload
 * and BuildSubItems then call each other recursively. At each level, the collection's sub-paths
 * become nodes: a ConfigPadNode when a pad sits at that exact path, otherwise a plain folder
 * ConfigNode. Selecting a pad node raises SelectedConfigPadChanged. Selecting a folder expands it
 * and moves the selection to its first child. Folder icons switch between the closed and open
 * images as nodes collapse and expand.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace PortalBuilder.IDE
{
    public class ConfigPadsTree : TreeView
    {
        /// <summary>
        /// Raised with EventArgs.Empty; handlers read the new pad from SelectedConfigPad.
        /// </summary>
        public event EventHandler SelectedConfigPadChanged;
        private ConfigPadCollection m_ConfigPads;
        private ImageList imageList1;
        private IContainer components = null;

        public ConfigPadsTree()
        {
            InitializeComponent();
        }

        public void BuildConfigTree(ConfigPadCollection configPads)
        {
            Nodes.Clear();
            m_ConfigPads = configPads;
            // m_ConfigPads must be set before this call, because every recursive level queries it.
            BuildConfigTree(@"Config\", Nodes);
        }

        private void BuildConfigTree(string path, TreeNodeCollection nodes)
        {
            // A null result means nothing lies under this path, so no nodes are added.
            ConfigPadCollection configPads = m_ConfigPads.FindConfigPadsByParentPath(path);
            if (configPads != null)
                foreach (string subPath in configPads.FindAllSubPaths(path))
                {
                   // The child path is the parent plus the sub-path; for example, `Config\` and
                   // `Mail` give `Config\Mail`, which BuildSubItems turns into `Config\Mail\`.
                   ConfigNode tn = BuildSubItems (path + subPath, configPads, nodes);
                   AddTreeNode(tn, nodes);
                }
        }

        /// <summary>
        /// /Creiranje ili popunjavanj recrusive Tree Notova
        /// </summary>
        private ConfigNode BuildSubItems(string parentPath, ConfigPadCollection configItems, TreeNodeCollection nodes)
        {
            ConfigNode node = null;
            // For an empty or null collection this returns null, and AddTreeNode then adds
            // nothing.
            if (configItems == null || configItems.IsEmpty()) return node;

            // The trailing backslash makes lookups match stored paths and lets ConfigNode take its
            // label from the last segment.
            if (!parentPath.EndsWith(@"\")) parentPath += @"\";
            IConfigPad iConfigPad = configItems.FindConfigPadByPath(parentPath);
            if (iConfigPad != null)
            {
                node = new ConfigPadNode (iConfigPad, parentPath);
                // Both branches recurse, so pad nodes can have children as well as folder nodes.
                BuildConfigTree(parentPath, node.Nodes);
            }
            else
            {
                node = new ConfigNode (parentPath);
                BuildConfigTree(parentPath, node.Nodes);
            }
            return node;
        }

        private void AddTreeNode(ConfigNode tn, TreeNodeCollection nodes)
        {
            if (tn == null || nodes == null) return;

            // The search walks every node at each level, and its subtree, until a node with the
            // same path is found.
            ConfigNode parentTn = FindNodeByPath(tn.ConfigPath, nodes);
            if (parentTn != null)
            {
                parentTn.Nodes.Add(tn);
            }
            else
            {
                nodes.Add(tn);
            }

        }

        /// <summary>
        /// Depth-first search that returns the first match. The foreach cast means every node in
        /// the tree must be a ConfigNode, or an InvalidCastException is thrown.
        /// </summary>
        private ConfigNode FindNodeByPath(string path, TreeNodeCollection nodes)
        {
            if (nodes != null)
                foreach (ConfigNode tn in nodes)
                {
                    if (tn.ConfigPath == path) return tn;
                    ConfigNode found = FindNodeByPath(path, tn.Nodes);
                    if (found != null) return found;
                }
            return null;
        }

        protected void OnSelectedConfigPadChanged(IConfigPad iConfigPad)
        {
            // This is a reference comparison, so re-selecting the same pad raises no event.
            if (m_SelectedConfigPad != iConfigPad)
            {
                m_SelectedConfigPad = iConfigPad;
                if (SelectedConfigPadChanged != null) SelectedConfigPadChanged(this, EventArgs.Empty);
            }
        }

        IConfigPad m_SelectedConfigPad;
        public IConfigPad SelectedConfigPad
        {
            get {return m_SelectedConfigPad;}
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            // Setting SelectedNode re-enters this handler, so selecting a folder keeps drilling
            // down until a pad or an empty folder is reached.
            if (e.Node is ConfigPadNode)   OnSelectedConfigPadChanged((e.Node as ConfigPadNode).iConfigPad);
            else
            {
                if (!e.Node.IsExpanded) e.Node.Expand();
                if (e.Node.Nodes != null && e.Node.Nodes.Count > 0) SelectedNode = e.Node.Nodes[0];
            }
        }

        protected override void OnAfterCollapse(TreeViewEventArgs e)
        {
            base.OnAfterCollapse(e);
            if (!(e.Node is ConfigPadNode))
            {
                // Image 0 is the closed-folder icon in the image list; pad nodes keep their own
                // images 3 and 2.
                e.Node.SelectedImageIndex = 0;
                e.Node.ImageIndex = 0;
            }
        }

        protected override void OnAfterExpand(TreeViewEventArgs e)
        {
            base.OnAfterExpand(e);
            if (!(e.Node is ConfigPadNode))
            {
                e.Node.SelectedImageIndex = 1;
                e.Node.ImageIndex = 1;
                // Auto-selects the first child only when the current selection is not already a
                // pad, so expanding does not pull the selection away from a chosen pad.
                if (!(SelectedNode is ConfigPadNode) && e.Node.Nodes != null && e.Node.Nodes.Count > 0)
                    SelectedNode = e.Node.Nodes[0];
            }
        }

        protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
        {
            base.OnBeforeSelect(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The image indices used by the nodes (0 closed, 1 open, 2 and 3 for pads) depend on the
        /// key order set here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ConfigPadsTree));
            this.imageList1 = new ImageList(this.components);
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Icons.16x16.ClosedFolderBitmap.png");
            this.imageList1.Images.SetKeyName(1, "Icons.16x16.OpenFolderBitmap.png");
            this.imageList1.Images.SetKeyName(2, "Icons.16x16.BrowserAfter.png");
            this.imageList1.Images.SetKeyName(3, "transparent 16x16x32.png");
            // 
            // ConfigPadsTree
            // 
            this.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.HideSelection = false;
            this.ImageIndex = 0;
            this.ImageList = this.imageList1;
            this.SelectedImageIndex = 0;
            this.ShowLines = false;
            this.ShowPlusMinus = false;
            this.ShowRootLines = false;
            this.ResumeLayout(false);
        }
    }

    public class ConfigNode : TreeNode
    {
        public string ConfigPath
        {
            get { return m_ConfigPath; }
        }

        protected string m_ConfigPath = string.Empty;

        /// <summary>
        /// The label is the second-to-last segment of the path, localized. For example,
        /// `Config\Mail\` splits into Config, Mail and an empty string, giving Mail. Without the
        /// trailing backslash, `Config\Mail` would give Config.
        /// </summary>
        public ConfigNode(string text)
            : base(text)
        {
            m_ConfigPath = text;
            ImageIndex = 0;
            SelectedImageIndex = 1;
            string[] sa = m_ConfigPath.Split('\\');
            string clearText = "str_id";
            if (sa.Length > 1) clearText = sa[sa.Length - 2]; else clearText = sa[sa.Length - 1];
            this.Text = cydeNex.Language.GetString(clearText);
        }
    }

    public class ConfigPadNode : ConfigNode
    {
        /// <summary>
        /// The base constructor sets the path and a localized label; the images and the Text are
        /// then overridden, so the pad's Title is what is shown.
        /// </summary>
        public ConfigPadNode (IConfigPad configPad, string path): base (path)
        {
            ImageIndex = 3;
            SelectedImageIndex = 2;
            this.Text =  configPad.Title;
            m_ConfigPad = configPad;
        }

        public IConfigPad iConfigPad
        {
            get { return m_ConfigPad; }
        }
        private IConfigPad m_ConfigPad = null;
    }
}
