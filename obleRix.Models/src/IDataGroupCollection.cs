/*
 * Data groups by position or name, also exposed as a non-generic IList and as cloneable; Add
 * returns the new item's index, as IList.Add does.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace PortalBuilder.Model
{
    public interface IDataGroupCollection : IEnumerable<IDataGroup>, IList, ICloneable
    {
        IDataGroup this[int index] { get; }
        IDataGroup this[string name] { get; }

        int Add(IDataGroup iDataGroup);

        void Remove(IDataGroup iDataGroup);

        void RemoveAt(int index);
    }
}
