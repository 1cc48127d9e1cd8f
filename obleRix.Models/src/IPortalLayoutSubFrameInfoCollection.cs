/*
 * Sub-frames of an information frame by position, with add, remove, count, membership and clear
 * calls; unlike the frame collection, it has no lookup by name.
 */
using System.Collections.Generic;

namespace PortalBuilder.Model
{
    public interface IPortalLayoutSubFrameInfoCollection: IEnumerable<IPortalLayoutSubFrameInfo>
    {
        IPortalLayoutSubFrameInfo this[int index] { get; }

        void Add(IPortalLayoutSubFrameInfo iFrame);

        void Remove(IPortalLayoutSubFrameInfo iFrame);

        int Count { get; }

        bool Contains(IPortalLayoutSubFrameInfo iFrame);

        void Clear();
    }   
}
