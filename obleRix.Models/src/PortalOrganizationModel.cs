/*
 * Groups the organization, its units and its persons into one model. Each part starts as a new
 * empty object, so a fresh model has no null parts.
 */
using System;

namespace PortalBuilder.Model
{
    /// <summary>
    /// The organization of the portal, its units and its persons.
    /// </summary>
    [Serializable]
    public class PortalOrganizationModel : CBaseModel, IOrganizationModel
    {
        protected IOrganization m_Organization = new Organization();
        protected IOrganizationUnitCollection m_OrganizationUnits = new OrganizationUnitCollection();
        protected IPersonCollection m_Persons = new PersonCollection();

        public PortalOrganizationModel()
        {
            // The model name is fixed, so every instance carries "OrganizationModel" whatever it
            // contains.
            m_ModelName = "OrganizationModel";
        }

        public IOrganization Organization
        {
            get { return m_Organization; }
            set { m_Organization = value; }
        }

        public IOrganizationUnitCollection OrganizationUnits
        {
            get { return m_OrganizationUnits; }
            set { m_OrganizationUnits = value; }
        }

        public IPersonCollection Persons
        {
            get { return m_Persons; }
            set { m_Persons = value; }
        }
    }
}
