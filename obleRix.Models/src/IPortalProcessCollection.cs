/*
 * Processes by position or by name, with add, membership, remove, remove-at and clear calls; there
 * is no Count, so sizing the collection means enumerating it.
 */
using System;
using System.Collections.Generic;

namespace PortalBuilder.Model
{
    /// <summary>
    /// 处理程序集合
    /// </summary>
    public interface IPortalProcessCollection : IEnumerable<IPortalProcess>
    {
        IPortalProcess this[int Index] { get; }
        IPortalProcess this[string Name] { get; }

        void Add(IPortalProcess PortalProcess);

        bool Contains(IPortalProcess PortalProcess);

        void Remove(IPortalProcess PortalProcess);

        void RemoveAt(int Index);

        void Clear();
    }
}
