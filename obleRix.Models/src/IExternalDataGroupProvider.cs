/*
 * Gives every external source of data groups one shape, so code can tell sources apart by Name and
 * ProviderType, read their DataGroups, open ShowConfig and call Synchronize without knowing the
 * source. DataGroups has no setter here.
 */
namespace PortalBuilder.Model
{
    /// <summary>
    /// 远程资料组提供者
    /// </summary>
    public interface IExternalDataGroupProvider
    {
        /// <summary>
        /// 获得提供者名称
        /// </summary>
        string Name
        {
            get;            
        }

        /// <summary>
        /// 获得从远程主机读取的资料组群
        /// </summary>
        IDataGroupCollection DataGroups { get; }

        /// <summary>
        /// 进入资料组群维护介面, 开始维护资料组
        /// </summary>
        /// <returns></returns>
        bool ShowConfig();

        /// <summary>
        /// 获得资料组来源的类别
        /// </summary>
        string ProviderType{get;}

        /// <summary>
        /// 与服务同步资料组群
        /// </summary>
        void Synchronize();
    }
}
