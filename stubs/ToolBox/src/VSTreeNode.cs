/*
 * Stand-in for the VS-style toolbox control's tree node: a plain TreeNode, which the toolbox's group
 * nodes (oXToolboxControl VSNodeGroup) derive from and caption through Text. Only what they use is here.
 */
using System.Windows.Forms;

namespace ToolBox
{
    public class VSTreeNode : TreeNode
    {
        public VSTreeNode()
        {
        }
    }
}
