/*
 * Organisations by position or by name, with add and remove; there is no Count, so sizing the
 * collection means enumerating it.
 */
using System.Collections.Generic;

namespace PortalBuilder.Model
{
    public interface IOrganizationCollection : IEnumerable<IOrganization>
    {
        IOrganization this[int index] { get; }

        IOrganization this[string name] { get; }

        void Add(IOrganization iOrganization);

        void Remove(IOrganization iOrganization);

        void RemoveAt(int index);
    }
}
