/*
 * Tree node labelled External with one DataGroupNode child per data group in the given external
 * groups. The children are built once, at construction.
 */
using System.Windows.Forms;
using PortalBuilder.Model;
namespace PortalBuilder.DatabaseTreePad
{
    public class ExternalTablesNode:TreeNode
    {
        public ExternalTablesNode(ExternalDataGroups exDatagroups)
            : base("External")
        {
            foreach (IDataGroup dg in exDatagroups.DataGroups)
                Nodes.Add(new DataGroupNode( dg));
        }

    }
}
