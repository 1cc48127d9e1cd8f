/*
 * Keeps an ordered list of services and acts as their host: services are initialised in add order
 * with one shared configuration, looked up by type or name, and unloaded in reverse order. The
 * stored configuration and the IsInitialized flag let a service added later be initialised as soon
 * as it arrives.
 */
using System;
using System.Collections.Generic;

namespace PortalBuilder.Base
{
    /// <summary>
    /// Holds services in the order they are added and initialises them in that order, so a
    /// service can use those added before it. A service added after InitializeServices is
    /// initialised at once.
    /// </summary>
    public class ServiceManger : IServiceManger, IServiceHost
    {
        private List<IService> m_Services = new List<IService>();
        private bool m_IsInitialized = false;
        private ConfigCollection m_Config = null;

        public ServiceManger()
        {
        }

        #region IServiceManger Members

        public void InitializeServices(ConfigCollection config)
        {
            m_Config = config;
            // A copy is walked so the list may grow during a service's initialisation without
            // breaking the loop; services already initialised are skipped, so a second call does
            // not repeat them.
            foreach (IService service in m_Services.ToArray())
            {
                if (!service.IsInitalized)
                    service.InitilizeService(config);
            }
            m_IsInitialized = true;
        }

        public bool IsInitialized
        {
            get { return m_IsInitialized; }
            set { m_IsInitialized = value; }
        }

        public void UnloadServices()
        {
            // Unloaded in reverse order, so no service outlives one it was initialised after.
            for (int i = m_Services.Count - 1; i >= 0; i--)
            {
                // A failing service is ignored so the ones added before it are still unloaded.
                try
                {
                    m_Services[i].UnloadService();
                }
                catch
                {
                }
            }
            m_IsInitialized = false;
        }

        public void AddService(IService iService)
        {
            // The host is set before initialisation so the service can already look up others from
            // InitilizeService.
            if (iService is IServiceHostProvider)
                ((IServiceHostProvider)iService).Services = this;
            m_Services.Add(iService);

            if (m_IsInitialized && !iService.IsInitalized)
                iService.InitilizeService(m_Config);
        }

        public IService GetService(Type serviceType)
        {
            // IsInstanceOfType also matches base classes and interfaces, so the first service
            // added that fits is returned.
            foreach (IService service in m_Services)
                if (serviceType.IsInstanceOfType(service))
                    return service;
            return null;
        }

        public IService GetService(string serviceName)
        {
            foreach (IService service in m_Services)
                if (service.Name == serviceName)
                    return service;
            return null;
        }

        public TService GetService<TService>() where TService : class
        {
            return GetService(typeof(TService)) as TService;
        }

        public TService GetService<TService>(string serviceName) where TService : class
        {
            // Null when no service has the name or the one found is not a TService.
            return GetService(serviceName) as TService;
        }

        #endregion

        #region IDisposable Members

        public virtual void Dispose()
        {
            if (m_IsInitialized)
                UnloadServices();
        }

        #endregion
    }
}
