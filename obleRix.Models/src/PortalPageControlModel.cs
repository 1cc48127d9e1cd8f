using System;
using System.Collections.Generic;

namespace PortalBuilder.Model
{
    /// <summary>
    /// The pages of the portal, the page it starts with and the start page of each role.
    /// </summary>
    [Serializable]
    public class PortalPageControlModel : CBaseModel
    {
        protected PortalPageCollection m_Pages = new PortalPageCollection();
        protected PortalPage m_PortalStartupPage = null;
        protected Dictionary<int, PortalPage> m_RoleStartupPage = new Dictionary<int, PortalPage>();

        public PortalPageControlModel()
        {
            m_ModelName = "PageControlModel";
        }

        public PortalPageCollection Pages
        {
            get { return m_Pages; }
        }

        public PortalPage PortalStartupPage
        {
            get { return m_PortalStartupPage; }
            set { m_PortalStartupPage = value; }
        }

        public Dictionary<int, PortalPage> RoleStartupPage
        {
            get { return m_RoleStartupPage; }
        }
    }
}
