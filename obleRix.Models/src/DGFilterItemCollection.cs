using System;
using System.Collections.Generic;

namespace PortalBuilder.Model
{
    /// <summary>
    /// The items of a filter, one a role.
    /// </summary>
    [Serializable]
    public class DGFilterItemCollection : List<IDGFilterItem>
    {
        public DGFilterItemCollection()
        {
        }
    }
}
