/*
 * Contract for a non-generic list of table relationships, with typed access and a query by parent
 * data group.
 */
using System.Collections;
using System.Collections.Generic;
using PortalBuilder.Base;

namespace PortalBuilder.Model
{
    /// <summary>
    /// Database Table/View relationship collection interface
    /// </summary>
    public interface IRelationShipCollection : IList
    {
        IRelationShip this[int index] { get;}
        
        int Add(IRelationShip iRelationShip);
        
        void Remove(IRelationShip iRelationShip);
        
        void RemoveAt(int index);

        /// <summary>
        /// Returns relationships for the given parent data group as a collection of the same
        /// interface.
        /// </summary>
        IRelationShipCollection QueryChildren(string parentDataGroup);
    }
}
