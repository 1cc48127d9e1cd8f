/*
 * Transitions by position or by name, with add, membership, remove, remove-at and clear calls and
 * a Count, which IPortalProcessCollection lacks.
 */
using System;
using System.Collections.Generic;

namespace PortalBuilder.Model
{
    public interface INodeTransitionCollection : IEnumerable<INodeTransition>
    {
        INodeTransition this[int Index] { get; }
        INodeTransition this[string name] { get; }

        void Add(INodeTransition NodeTransition);

        bool Contains(INodeTransition NodeTransition);

        void Remove(INodeTransition NodeTransition);

        void RemoveAt(int Index);

        void Clear();

        int Count { get; }
    }
}
