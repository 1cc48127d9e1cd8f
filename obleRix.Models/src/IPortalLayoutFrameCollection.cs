/*
 * Frames of a layout by position or by name, with add, remove, count, membership and clear calls;
 * a layout holds one as its FrameCollection.
 */
using System.Collections.Generic;

namespace PortalBuilder.Model
{
    public interface IPortalLayoutFrameCollection : IEnumerable<IPortalLayoutFrame>
    {
        IPortalLayoutFrame this[int index] { get; }
        IPortalLayoutFrame this[string Name] { get; }

        void Add(IPortalLayoutFrame iFrame);

        void Remove(IPortalLayoutFrame iFrame);

        int Count { get; }

        bool Contains(IPortalLayoutFrame iFrame);

        void Clear();
    }
}
