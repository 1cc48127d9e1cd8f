/*
 * Ordered set of actions addressed by position or by name, with add, remove, clear and membership
 * calls; INodeTransition holds one as its Actions.
 */
using System;
using System.Collections.Generic;

namespace PortalBuilder.Model
{
    public interface IActionCollection : IEnumerable<IAction>
    {
        IAction this[int Index] { get; set; }
        IAction this[string Name] { get; }
        void Add(IAction Action);
        void Remove(IAction Action);
        void RemoveAt(int Index);
        void Clear();
        bool Contains(IAction Action);

    }
}
