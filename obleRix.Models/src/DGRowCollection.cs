using System;
using System.Collections.Generic;

namespace PortalBuilder.Model
{
    /// <summary>
    /// The rows of a data group; a row is found by the value of its first column.
    /// </summary>
    [Serializable]
    public class DGRowCollection : ModelCollection<IDGRow>, IDGRowCollection
    {
        public DGRowCollection()
        {
        }

        protected override string NameOf(IDGRow item)
        {
            return Convert.ToString(item.Item(0).Value);
        }
    }
}
