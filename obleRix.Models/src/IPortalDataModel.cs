/*
 * Top-level data model of a portal that gathers its data groups, relations, view groups and
 * external groups under one name. The two IsDefaultDataGroup overloads accept a group name or a
 * group object, so a caller holding only a name need not look the group up first. Every collection
 * has a setter, so a whole set can be replaced at once.
 */
namespace PortalBuilder.Model
{
    /// <summary>
    /// 资料介面模型
    /// 资料介面模型提供页面对于各种数据的访问定义
    /// 提供模型视图组对于数据表之间的关系定义
    /// </summary>
    public interface IPortalDataModel : IBaseModel
    {
        string Name
        {
            get;
            set;
        }

        IDataGroupCollection DataGroups
        {
            get;
            set;
        }

        /// <summary>
        /// 判断指定的资料组是否是预设数据组
        /// </summary>
        /// <param name="dgName"></param>
        /// <returns></returns>
        bool IsDefaultDataGroup(string dgName);

        /// <summary>
        /// 判断指定的资料组是否是预设资料组
        /// </summary>
        /// <param name="dg"></param>
        /// <returns></returns>
        bool IsDefaultDataGroup(IDataGroup dg);

        IRelationShipCollection RelationShips
        {
            get;
            set;
        }

        IDataViewGroupCollection DataViewGroups
        {
            get;
            set;
        }

        /// <summary>
        /// 提供给外部资料集合
        /// </summary>
        ExternalDataGroups ExternalDataGroups
        {
            get;set;
        }        
    }
}
