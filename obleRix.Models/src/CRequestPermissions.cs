using System.Collections.Generic;

namespace PortalBuilder.Model
{
    /// <summary>
    /// A list of permission IDs asked for by a request, handed to the permission service.
    /// </summary>
    public class CRequestPermissions : IRequestPermissions
    {
        private List<int> m_Permissions;

        public CRequestPermissions(List<int> permissions)
        {
            m_Permissions = permissions;
        }

        public List<int> Permissions
        {
            get { return m_Permissions; }
        }
    }
}
