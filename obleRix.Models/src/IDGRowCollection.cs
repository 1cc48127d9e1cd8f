/*
 * Rows indexed by position or by name; enumeration goes only through non-generic IEnumerable, so
 * items come out as object and must be cast to IDGRow.
 */
using System.Collections;
using System.Collections.Generic;

namespace PortalBuilder.Model
{
    public interface IDGRowCollection : IEnumerable
    {
        IDGRow this[int index] { get; }
        IDGRow this[string name] { get; }


        void Add(IDGRow iDGRow);

        void Remove(IDGRow iDGRow);

        void RemoveAt(int index);

        void Clear();
    }
}
