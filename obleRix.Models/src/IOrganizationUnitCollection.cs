/*
 * Units by position or by name with add, remove and a count; it serves both as an organisation
 * model's units and as a unit's children.
 */
using System.Collections.Generic;

namespace PortalBuilder.Model
{
    public interface IOrganizationUnitCollection : IEnumerable<IOrganizationUnit>
    {
        IOrganizationUnit this[int index] { get ;}

        IOrganizationUnit this[string name] { get; }

        void Add(IOrganizationUnit iOragnizationUnit);
        
        void Remove(IOrganizationUnit iOragnizationUnit);

        void RemoveAt(int index);

        int Count { get; }

    }
}
