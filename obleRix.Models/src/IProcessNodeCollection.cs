/*
 * Contract for an enumerable set of process nodes that can be read by position or name and
 * supports add, remove and clear.
 */
using System;
using System.Collections.Generic;
using PortalBuilder.Base;

namespace PortalBuilder.Model
{
    /// <summary>
    /// Process node collection interface described the node collection operations
    /// </summary>
    public interface IProcessNodeCollection : IEnumerable<IProcessNode>
    {
        IProcessNode this[int Index] { get;}

        /// <summary>
        /// Lookup by node name; the interface leaves what an unmatched name returns to
        /// implementations.
        /// </summary>
        IProcessNode this[string Name] { get; }
        
        void Add(IProcessNode ProcessNode);
        
        bool Contains(IProcessNode ProcessNode);
        
        void Remove(IProcessNode ProcessNode);
        
        void RemoveAt(int Index);
        
        void Clear();
    }
}
