/*
 * Models an organization unit: a string ID, a name, a description, the owning organization, person
 * IDs, sub-units and a parent unit.
 */
using System;
using System.Collections.Generic;

namespace PortalBuilder.Model
{
    /// <summary>
    /// A unit of the organization, with its sub-units and the persons in it.
    /// </summary>
    [Serializable]
    public class OrganizationUnit : CBaseModel, IOrganizationUnit
    {
        protected string m_ID = string.Empty;
        protected string m_Name = string.Empty;
        protected IOrganization m_Organization = null;
        protected string m_Description = string.Empty;
        /// <summary>
        /// Holds plain integer IDs. Nothing in this class checks them against actual persons, and
        /// the setter can replace the whole list.
        /// </summary>
        protected List<int> m_PersonIds = new List<int>();
        protected IOrganizationUnitCollection m_Units = null;
        protected IOrganizationUnit m_Parent = null;

        public OrganizationUnit()
        {
            // Builds the sub-unit collection with this unit as its parent, so a unit added through
            // that collection's typed Add gets Parent set to this unit. Units has no setter, so
            // the collection stays bound to this unit.
            m_Units = new OrganizationUnitCollection(this);
        }

        public string ID
        {
            get { return m_ID; }
            set { m_ID = value; }
        }

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public IOrganization Organization
        {
            get { return m_Organization; }
            set { m_Organization = value; }
        }

        public string Description
        {
            get { return m_Description; }
            set { m_Description = value; }
        }

        public List<int> PersonIds
        {
            get { return m_PersonIds; }
            set { m_PersonIds = value; }
        }

        public IOrganizationUnitCollection Units
        {
            get { return m_Units; }
        }

        public IOrganizationUnit Parent
        {
            get { return m_Parent; }
            set { m_Parent = value; }
        }
    }
}
