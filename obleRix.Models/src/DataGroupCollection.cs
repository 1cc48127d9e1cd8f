using System;
using System.Collections.Generic;

namespace PortalBuilder.Model
{
    /// <summary>
    /// Data groups, found by name.
    /// </summary>
    [Serializable]
    public class DataGroupCollection : ModelCollection<IDataGroup>, IDataGroupCollection
    {
        public DataGroupCollection()
        {
        }

        protected override string NameOf(IDataGroup item)
        {
            return item.Name;
        }

        public new int Add(IDataGroup iDataGroup)
        {
            base.Add(iDataGroup);
            return Count - 1;
        }

        /// <summary>
        /// A new collection holding the same groups.
        /// </summary>
        public object Clone()
        {
            DataGroupCollection copy = new DataGroupCollection();
            copy.AddRange(this);
            return copy;
        }
    }
}
