using System;
using PortalBuilder.Base;

namespace PortalBuilder.Base
{
    /// <summary>
    /// Unlike IServiceHost, this also adds, initializes and unloads services.
    /// </summary>
    public interface IServiceManger : IDisposable
    {

        #region methods

        /// <summary>
        /// Initialozierung des Service-Hosts
        /// </summary>
        /// <param name="config">Konfigurationsparamter</param>
        void InitializeServices(ConfigCollection config);

        /// <summary>
        /// Settable from outside, so callers can change the flag independently of
        /// InitializeServices.
        /// </summary>
        bool IsInitialized { get; set; }

        /// <summary>
        /// Entlade alle Services
        /// </summary>
        void UnloadServices();
 
        /// <summary>
        /// Füge ein Service hinzu
        /// </summary>
        /// <param name="iService"></param>
        void AddService(IService iService);

        /// <summary>
        /// hole den Service anhand seines Types
        /// </summary>
        /// <param name="serviceType"></param>
        /// <returns></returns>
        IService GetService(Type serviceType);
        /// <summary>
        /// Lookup by name lets two services of the same type be told apart.
        /// </summary>
        IService GetService(string serviceName);
        
        /// <summary>
        /// hole den Service anhand seines General-Type Definitions
        /// </summary>
        /// <typeparam name="TService"></typeparam>
        /// <returns></returns>
        TService GetService<TService>() where TService: class;
        /// <summary>
        /// Combines the typed cast with lookup by name.
        /// </summary>
        TService GetService<TService>(string serviceName) where TService : class;
        #endregion
    }
}
