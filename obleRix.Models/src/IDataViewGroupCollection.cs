/*
 * Data view groups by position or name, also usable as a non-generic IList; Add returns the new
 * item's index.
 */
using System.Collections;
using System.Collections.Generic;

namespace PortalBuilder.Model
{
    public interface IDataViewGroupCollection : IEnumerable<IDataViewGroup>, IList
    {
        IDataViewGroup this[int index] { get; }
        IDataViewGroup this[string name] { get; }

        int Add(IDataViewGroup dataViewGroup);

        void Remove(IDataViewGroup dataViewGroup);

        void RemoveAt(int index);
    }
}
