using System;
using System.Collections.Generic;

namespace PortalBuilder.Model
{
    /// <summary>
    /// The units of an organization or the sub-units of a unit, found by name.
    /// </summary>
    [Serializable]
    public class OrganizationUnitCollection : ModelCollection<IOrganizationUnit>, IOrganizationUnitCollection
    {
        public OrganizationUnitCollection()
        {
        }

        protected override string NameOf(IOrganizationUnit item)
        {
            return item.Name;
        }

        /// <summary>
        /// The units under a parent unit; a unit added here gets that parent.
        /// </summary>
        public OrganizationUnitCollection(IOrganizationUnit parent)
        {
            m_Parent = parent;
        }

        private IOrganizationUnit m_Parent = null;

        public new void Add(IOrganizationUnit unit)
        {
            if (m_Parent != null)
                unit.Parent = m_Parent;
            base.Add(unit);
        }
    }
}
