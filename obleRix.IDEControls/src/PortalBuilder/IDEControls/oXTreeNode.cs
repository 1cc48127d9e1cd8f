/*
 * A tree node that carries two extra values the project tree relies on: whether it is a folder,
 * and the path of the folder chain above it. The constructors only forward to TreeNode's matching
 * constructors and set neither value. Every new node therefore starts as a non-folder with an
 * empty path.
 */
using System.Windows.Forms;
using System.Runtime.Serialization;

namespace PortalBuilder.IDEControls
{
    /// <summary>
    /// Provides additional information to the tree node class
    /// </summary>
    public class oXTreeNode : TreeNode
    {
        private bool m_IsDirectory = false;        
        private string m_Path = string.Empty;

        public oXTreeNode()
            : base()
        { }

        public oXTreeNode(string Text)
            : base(Text)
        { }

        public oXTreeNode(string Text, TreeNode[] Children)
            : base(Text, Children)
        { }

        /// <summary>
        /// The body is empty, so IsDirectory and Path keep their defaults after deserialization.
        /// </summary>
        public oXTreeNode(SerializationInfo Info, StreamingContext Context)
            : base(Info, Context)
        { }

        public oXTreeNode(string Text, int ImageIndex, int SelectedImageIndex) 
            : base(Text, ImageIndex, SelectedImageIndex)
        { }

        public oXTreeNode(string Text, int ImageIndex, int SelectedImageIndex, TreeNode[] Children)
            : base(Text, ImageIndex, SelectedImageIndex, Children)
        { }

        /// <summary>
        /// Gets or sets a value whether node is a directory
        /// </summary>
        public bool IsDirectory
        {
            get { return m_IsDirectory; }
            set { m_IsDirectory = value;}
        }

        /// <summary>
        /// Gets or sets the directory path for the node.
        /// Used when saving or loading tree from xml file.
        /// </summary>
        public string Path
        {
            get { return m_Path; }
            set { m_Path = value; }
        }

        public bool CanExpand
        {
            get
            {
                // True only when the node has at least one child, folder or not, so an empty
                // folder reports false.
                if (Nodes != null && Nodes.Count > 0)
                    return true;
                else
                    return false;
            }
        }
    }
}
