using System;
using PortalBuilder.Base;
namespace PortalBuilder.Model
{
    /// <summary>
    /// an interface to define database relationship between two tables 
    /// </summary>
    public interface IRelationShip : IBaseModel , ICloneable
    {
        /// <summary>
        /// Denoted the relationship name 
        /// </summary>
        string Name { get; set; }
        
        /// <summary>
        /// datasource name employed by parent column
        /// </summary>
        string ParentDataGroup { get; set; }
        
        /// <summary>
        /// datasource name employed by child column
        /// </summary>
        string ChildDataGroup { get; set; }
        
        /// <summary>
        /// parent table column name
        /// </summary>
        string ParentDGColumn { get; set; }
        
        /// <summary>
        /// child table column name
        /// </summary>
        string ChildDGColumn { get; set;} 
    }
}
