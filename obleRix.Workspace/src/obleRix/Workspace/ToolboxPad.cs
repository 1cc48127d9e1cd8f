/*
 * Dockable toolbox that fills a tree with group nodes and their item nodes and starts a drag when
 * an item is pulled out. Initialize scans every assembly loaded in the current AppDomain for
 * ToolboxAssembly attributes. Each attribute calls back into the Add methods to create groups and
 * items. New groups start enabled. EnableGroup and DisableAllGroups grey a group and its items and
 * decide whether its items may be dragged. Groups are keyed by their untranslated names, while the
 * node text is the translated name.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using PortalBuilder.IDE;

namespace obleRix.Workspace
{
    /// <summary>
    /// The toolbox pad: the items that the loaded assemblies offer through their ToolboxAssembly
    /// attributes, by group. An item of an enabled group is dragged onto a designer.
    /// </summary>
    public class ToolboxPad : UserControl, IToolBoxPad
    {
        private TreeView m_Tree;
        /// <summary>
        /// Group nodes keyed by untranslated group name. The same keys are used in m_GroupEnabled.
        /// </summary>
        private Dictionary<string, TreeNode> m_Groups = new Dictionary<string, TreeNode>();
        private Dictionary<string, bool> m_GroupEnabled = new Dictionary<string, bool>();
        private bool m_IsInitialize = false;
        private Bitmap m_Icon = null;

        public event EventHandler TitleChanged;
        public event EventHandler IconChanged;

        public ToolboxPad()
        {
            m_Tree = new TreeView();
            m_Tree.Dock = DockStyle.Fill;
            m_Tree.ShowNodeToolTips = true;
            m_Tree.ItemDrag += new ItemDragEventHandler(Tree_ItemDrag);
            Controls.Add(m_Tree);
            Text = cydeNex.Language.GetString("STR_Toolbox");
            Dock = DockStyle.Fill;
        }

        public string PadName
        {
            get { return "ToolboxPad"; }
        }

        public string Title
        {
            get { return Text; }
            set
            {
                Text = value;
                if (TitleChanged != null)
                    TitleChanged(this, EventArgs.Empty);
            }
        }

        public Bitmap Icon
        {
            get { return m_Icon; }
            set
            {
                m_Icon = value;
                if (IconChanged != null)
                    IconChanged(this, EventArgs.Empty);
            }
        }

        public Control Control
        {
            get { return this; }
        }

        public bool IsInitialize
        {
            get { return m_IsInitialize; }
        }

        /// <summary>
        /// Asks every loaded assembly's ToolboxAssembly attributes for their items.
        /// </summary>
        public void Initialize()
        {
            // The flag is set before the scan, so it is already true even if an attribute callback
            // throws part way through.
            m_IsInitialize = true;
            foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                object[] attrs;
                // An assembly whose attributes cannot be read is skipped, so one failure does not
                // stop the scan of the remaining assemblies.
                try
                {
                    attrs = asm.GetCustomAttributes(typeof(ToolboxAssembly), true);
                }
                catch
                {
                    continue;
                }
                foreach (ToolboxAssembly attr in attrs)
                    attr.AddToolboxItems(this);
            }
            m_Tree.ExpandAll();
        }

        public void RedrawContent()
        {
            m_Tree.Refresh();
        }

        public void Add(string groupName)
        {
            // A group added twice keeps its first node and its current enabled state.
            if (m_Groups.ContainsKey(groupName))
                return;
            TreeNode node = new TreeNode(cydeNex.Language.GetString(groupName));
            m_Groups.Add(groupName, node);
            m_GroupEnabled[groupName] = true;
            m_Tree.Nodes.Add(node);
        }

        public void Add(IToolboxItem item)
        {
            // The group is created on demand, so an item can arrive without a separate group call.
            // Items are not checked for duplicates, so adding the same item twice gives two nodes.
            Add(item.Group);
            TreeNode node = new TreeNode(item.Title);
            node.ToolTipText = item.ToolTip;
            node.Tag = item;
            m_Groups[item.Group].Nodes.Add(node);
        }

        public void EnableGroup(string groupName, bool enable)
        {
            // Unknown group names are ignored; this call does not create a group.
            if (!m_Groups.ContainsKey(groupName))
                return;
            m_GroupEnabled[groupName] = enable;
            TreeNode group = m_Groups[groupName];
            // Colour only marks the state, and Tree_ItemDrag blocks dragging through
            // m_GroupEnabled. Items added later to a disabled group keep the default colour.
            group.ForeColor = enable ? SystemColors.WindowText : SystemColors.GrayText;
            foreach (TreeNode node in group.Nodes)
                node.ForeColor = group.ForeColor;
        }

        public void DisableAllGroups()
        {
            foreach (string groupName in new List<string>(m_Groups.Keys))
                EnableGroup(groupName, false);
        }

        private void Tree_ItemDrag(object sender, ItemDragEventArgs e)
        {
            TreeNode node = e.Item as TreeNode;
            IToolboxItem item = node == null ? null : node.Tag as IToolboxItem;
            // A drag needs both the item's own IsEnabled and its group's flag. The group lookup
            // finds its key because Add(item) registers the item's group before adding the node.
            if (item == null || !item.IsEnabled || !m_GroupEnabled[item.Group])
                return;
            // The item is wrapped in DragTolboxItem as the drag data. Copy and Move are both
            // offered, and the drop target picks the effect.
            DoDragDrop(new DragTolboxItem(item), DragDropEffects.Copy | DragDropEffects.Move);
        }
    }
}
