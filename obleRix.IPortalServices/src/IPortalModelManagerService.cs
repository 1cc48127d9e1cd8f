using System.Collections.Generic;
using PortalBuilder.Base;
using PortalBuilder.Model;

namespace PortalBuilder.PortalServices
{
    /// <summary>
    /// Model management service which management the model of garroRen
    /// </summary>
    public interface IPortalModelManagerService
    {
        /// <summary>
        /// Gets the portal.
        /// </summary>
        /// <returns></returns>
        ServiceReturn<CPortal> GetPortal();
        /// <summary>
        /// Sets the portal.
        /// </summary>
        /// <param name="portal">The portal.</param>
        /// <returns></returns>
        ServiceReturn<bool> SetPortal(CPortal portal);

        /// <summary>
        /// gets the group of data to page.
        /// </summary>
        /// <param name="name">the name of the data group;</param>
        /// <returns>the filter define</returns>
        ServiceReturn<IDataGroup> GetDataGroup(string name);

        /// <summary>
        /// Gets the filter define.
        /// </summary>
        /// <param name="dgName">Name of the dg.</param>
        /// <param name="dgColumn">The dg column.</param>
        /// <returns></returns>
        ServiceReturn<IDGColumn> GetDGColumn(string dgName, string dgColumn);

        /// <summary>
        /// get the domain access permission defination
        /// </summary>
        /// <param name="muid"></param>
        /// <returns></returns>
        ServiceReturn<List<int>> GetModelPerrmissions(string muid);

        
        /// <summary>
        /// Gets the grid select filter.
        /// </summary>
        /// <param name="muid">The muid.</param>
        /// <returns></returns>
        ServiceReturn<DBCriteria> GetGridSelectFilter(string muid);

        /// <summary>
        /// Gets the transition.
        /// </summary>
        /// <param name="processName">Name of the process.</param>
        /// <param name="nodeName">Name of the node.</param>
        /// <returns></returns>
        ServiceReturn<INodeTransition> GetTransition(string processName, string nodeName,string transition);

        /// <summary>
        /// get the domain access permission defination
        /// </summary>
        /// <param name="muid"></param>
        /// <returns></returns>
        ServiceReturn<List<IRequestPermissionItem>> GetModelPerrmissions2(string muid);

        /// <summary>
        /// data group which using for DataView only.
        /// </summary>
        /// <param name="name">name</param>
        /// <returns></returns>
        ServiceReturn<IDataGroup> GetDataViewGroup(string name);

        /// <summary>
        /// gets the model by umid.
        /// </summary>
        /// <param name="umid">the umid.</param>
        ServiceReturn<IBaseModel> GetModel(string umid);
    }
}
