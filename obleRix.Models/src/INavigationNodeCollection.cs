/*
 * Child nodes indexed by position only, with add, remove and a count.
 */
using System.Collections.Generic;

namespace PortalBuilder.Model
{
    public interface INavigationNodeCollection : IEnumerable<INavigationNode>
    {
        INavigationNode this[int index] { get; }

        void Add(INavigationNode iNavigationNode);

        void Remove(INavigationNode iNavigationNode);

        int Count { get; }

    }
}
