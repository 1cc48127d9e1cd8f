/*
 * People by position with add, remove, clear and membership calls; GetPersonById looks someone up
 * by integer ID, which suits the person IDs kept by organisation units.
 */
using System.Collections.Generic;

namespace PortalBuilder.Model
{
    public interface IPersonCollection : IEnumerable<IPerson>
    {
        IPerson this[int index] { get; }


        void Add(IPerson Person);

        void Remove(IPerson Person);

        void RemoveAt(int index);

        bool Contains(IPerson Person);

        void Clear();

        IPerson GetPersonById(int personID);
    }
}
