/*
 * Keeps view groups that are looked up by Name.
 */
using System;
using System.Collections.Generic;

namespace PortalBuilder.Model
{
    /// <summary>
    /// Data view groups, found by name.
    /// </summary>
    [Serializable]
    public class DataViewGroupCollection : ModelCollection<IDataViewGroup>, IDataViewGroupCollection
    {
        public DataViewGroupCollection()
        {
        }

        protected override string NameOf(IDataViewGroup item)
        {
            return item.Name;
        }

        /// <summary>
        /// Returns Count - 1, the position of the last group, so 0 after the first add. Because it
        /// is declared new, calls through the base type skip it.
        /// </summary>
        public new int Add(IDataViewGroup dataViewGroup)
        {
            base.Add(dataViewGroup);
            return Count - 1;
        }
    }
}
