/*
 * The root node of the organization tree: it stands for the portal's organization.
 */
using System.Windows.Forms;
using PortalBuilder.IDE;
using PortalBuilder.Model;

namespace PortalBuilder.OrganizationDesigner.V2
{
    public class OrganizationTreeNode : TreeNode
    {
        private IOrganization m_Organization = null;

        public OrganizationTreeNode(IOrganization organization)
        {
            m_Organization = organization;
            Text = cydeNex.Language.GetString("STR_ORGANIZATION");
        }

        public IOrganization Organization
        {
            get { return m_Organization; }
        }
    }
}
