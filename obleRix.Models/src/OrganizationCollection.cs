/*
 * Lists organizations and finds one by its Name through the shared name lookup, which returns the
 * first match.
 */
using System;
using System.Collections.Generic;

namespace PortalBuilder.Model
{
    /// <summary>
    /// Organizations, found by name.
    /// </summary>
    [Serializable]
    public class OrganizationCollection : ModelCollection<IOrganization>, IOrganizationCollection
    {
        public OrganizationCollection()
        {
        }

        protected override string NameOf(IOrganization item)
        {
            return item.Name;
        }
    }
}
