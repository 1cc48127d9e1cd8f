using System;
using System.Collections.Generic;

namespace PortalBuilder.Model
{
    /// <summary>
    /// The frames of a layout, found by name.
    /// </summary>
    [Serializable]
    public class PortalLayoutFrameCollection : ModelCollection<IPortalLayoutFrame>, IPortalLayoutFrameCollection
    {
        public PortalLayoutFrameCollection()
        {
        }

        protected override string NameOf(IPortalLayoutFrame item)
        {
            return item.Name;
        }
    }
}
