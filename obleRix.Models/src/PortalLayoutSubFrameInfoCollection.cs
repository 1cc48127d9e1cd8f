/*
 * Keeps the items of an information frame in a model collection that names each item by its
 * ModelName, since the item has no name property of its own.
 */
using System;
using System.Collections.Generic;

namespace PortalBuilder.Model
{
    /// <summary>
    /// The information items of an information frame.
    /// </summary>
    [Serializable]
    public class PortalLayoutSubFrameInfoCollection : ModelCollection<IPortalLayoutSubFrameInfo>, IPortalLayoutSubFrameInfoCollection
    {
        public PortalLayoutSubFrameInfoCollection()
        {
        }

        protected override string NameOf(IPortalLayoutSubFrameInfo item)
        {
            return item.ModelName;
        }
    }
}
