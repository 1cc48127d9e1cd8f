using System;
using System.Collections.Generic;

namespace PortalBuilder.Model
{
    /// <summary>
    /// The columns of a grid, in order.
    /// </summary>
    [Serializable]
    public class GridColumnsCollection : List<CGridCollumn>
    {
        public GridColumnsCollection()
        {
        }
    }
}
