/*
 * Bundles the six sub-models of a portal and hands each out through a read-only property. Each
 * part therefore stays the same object for the portal's life, and code that keeps a reference to a
 * part sees later changes made to it.
 */
using System;

namespace PortalBuilder.Model
{
    /// <summary>
    /// A whole portal: its data, organization, pages, processes, navigation and layout. A new
    /// portal holds each part empty; loading a portal fills them in place.
    /// </summary>
    [Serializable]
    public class CPortal : CBaseModel
    {
        protected IPortalDataModel m_DataModel = new PortalDataModel();
        protected IOrganizationModel m_OrganizationModel = new PortalOrganizationModel();
        /// <summary>
        /// PageControlModel is typed as the class PortalPageControlModel, while the other five
        /// parts are typed by interface.
        /// </summary>
        protected PortalPageControlModel m_PageControlModel = new PortalPageControlModel();
        protected IPortalProcessModel m_ProcessModel = new PortalProcessModel();
        protected INavigationModel m_NavigationModel = new NavigationModel();
        protected IPortalLayout m_LayoutModel = new PortalLayout();

        public CPortal()
        {
            // ToString returns this name, so a portal shows as "Portal" instead of CBaseModel's
            // empty default.
            m_ModelName = "Portal";
        }

        public IPortalDataModel DataModel
        {
            get { return m_DataModel; }
        }

        public IOrganizationModel OrganizationModel
        {
            get { return m_OrganizationModel; }
        }

        public PortalPageControlModel PageControlModel
        {
            get { return m_PageControlModel; }
        }

        public IPortalProcessModel ProcessModel
        {
            get { return m_ProcessModel; }
        }

        public INavigationModel NavigationModel
        {
            get { return m_NavigationModel; }
        }

        public IPortalLayout LayoutModel
        {
            get { return m_LayoutModel; }
        }
    }
}
