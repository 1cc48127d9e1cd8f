/*
 * One flat, XML-serializable record of a tree node, holding its name, its parent folder path, and
 * whether it is a folder and was expanded. The public parameterless constructor and the read-write
 * properties are what XmlSerializer needs to write and read these records.
 */
using System.Windows.Forms;

namespace PortalBuilder.IDEControls
{
    /// <summary>
    /// Represents a serializable TreeNode
    /// Used to create XML file.
    /// </summary>
    public class NodeData
    {
        private string m_Path = string.Empty;
        private string m_Text = string.Empty;
        private bool m_IsDirectory = false;
        private bool m_IsExpanded = false;

        public NodeData()
        { }

        /// <summary>
        /// Gets or sets the directory path for the node.
        /// Used when saving or loading tree from xml file.
        /// </summary>
        public string Path
        {
            // The parent folder chain ending in a backslash, such as "Root\Pages\"; Path + Text +
            // "\" is the key used to find a folder record.
            get { return m_Path; }
            set { m_Path = value; }
        }

        /// <summary>
        /// Gets or sets node text
        /// </summary>
        public string Text
        {
            get { return m_Text; }
            set { m_Text = value; }
        }

        /// <summary>
        /// Gets or sets a value whether a node is a directory node
        /// </summary>
        public bool IsDirectory
        {
            get { return m_IsDirectory; }
            set { m_IsDirectory = value; }
        }

        /// <summary>
        /// Gets or sets a value whether a node is expanded
        /// </summary>
        public bool IsExpanded
        {
            get { return m_IsExpanded; }
            set { m_IsExpanded = value; }
        }
    }
}
