/*
 * A node of the organization tree that stands for one organization unit, shown by its name.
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
        }

        public IOrganizationUnit OrganizationUnit
        {
            get { return m_OrganizationUnit; }
        }
    }
}
