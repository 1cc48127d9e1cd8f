/*
 * A node of the organization tree that stands for one organization unit, shown by its name, with
 * a node for each of its own units beneath it.
 */
using System.Windows.Forms;
using PortalBuilder.Model;

namespace PortalBuilder.OrganizationDesigner.V2
{
    public class OrganizationUnitTreeNode : TreeNode
    {
        private IOrganizationUnit m_OrganizationUnit = null;

        public OrganizationUnitTreeNode(IOrganizationUnit unit)
        {
            m_OrganizationUnit = unit;
            Text = unit.Name;
            // The unit's own units stand under it, as AddUnit puts them.
            foreach (IOrganizationUnit subUnit in unit.Units)
            {
                OrganizationUnitTreeNode node = new OrganizationUnitTreeNode(subUnit);
                node.ImageIndex = 1;
                node.SelectedImageIndex = 1;
                Nodes.Add(node);
            }
        }

        public IOrganizationUnit OrganizationUnit
        {
            get { return m_OrganizationUnit; }
        }
    }
}
