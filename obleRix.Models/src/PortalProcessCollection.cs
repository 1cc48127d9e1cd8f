using System;
using System.Collections.Generic;

namespace PortalBuilder.Model
{
    /// <summary>
    /// The processes of a portal, found by process name.
    /// </summary>
    [Serializable]
    public class PortalProcessCollection : ModelCollection<IPortalProcess>, IPortalProcessCollection
    {
        public PortalProcessCollection()
        {
        }

        protected override string NameOf(IPortalProcess item)
        {
            return item.ProcessName;
        }
    }
}
