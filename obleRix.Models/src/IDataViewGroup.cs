/*
 * Widens a data group so that one view can span several groups, carrying its member groups,
 * columns, relations, relation aliases and sort order per column. DGColumns and Name are declared
 * again here, with DGColumns gaining a setter, so these hide the members inherited from
 * IDataGroup. GetAlias returns a string for a given column.
 */
using System.Collections.Generic;
using PortalBuilder.Base;

namespace PortalBuilder.Model
{
    /// <summary>
    /// 数据视图组
    /// </summary>
    /// <remarks>数据视图组是本家原有概念， 一个DataViewGroup由资料群组及其指定的资料栏位定义。
    /// 为了支持跨数据组设计， 提出数据视图组的概念。
    /// 数据视图组直接有关系， 查询时根据指定的资料视图组， 提供查询某数据组内指定资料栏位的资料。</remarks>
    public interface IDataViewGroup : IDataGroup
    {
        /// <summary>
        /// 资料视图组内包含的资料组集合
        /// </summary>
        IDataGroupCollection DataGroups { get; set; }

        /// <summary>
        /// 资料视图组内包含的资料栏位集合
        /// </summary>
        IDGColumnCollection DGColumns { get; set; }

        /// <summary>
        /// 资料视图组名称
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// 资料视图组内包含的资料组之间的关系
        /// </summary>
        IRelationShipCollection Relations { get; set; }

        /// <summary>
        /// 资料视图组内包含的资料组之间关系的显示别名，
        /// 例如Organization_Person_RELATION可显示作“隶属于”
        /// </summary>
        IDictionary<string, string> Aliases { get; set; }

        /// <summary>
        /// 资料视图组根据指定栏位排序
        /// </summary>
        IDictionary<string, SortType> SortDGColumn{get;set;}

        string GetAlias(IDGColumn column);

        /// <summary>
        /// Declared again with the view type, which hides IDataGroup.Clone; a caller holding an
        /// IDataGroup reference gets the base signature.
        /// </summary>
        IDataViewGroup Clone();

        /// <summary>
        /// 指定视图组内数据组的唯一识别码, 作为本地数据组识别之用
        /// </summary>
        string LeadingDataGroup { get; set; }

    }
}
