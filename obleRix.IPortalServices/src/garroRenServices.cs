/*
 * Keeps one process-wide ServiceManger that is built lazily on the first read of Services.
 * Services added before that point wait in a static list. On the first read, the resource and
 * language base services join that list, everything listed is added to the manager, the manager is
 * initialized, and the list is emptied. After the manager reports itself initialized, new services
 * go straight to it. Dispose disposes the shared manager and drops it, so the next read builds a
 * new one with the base services again.
 */
using System;
using System.Collections.Generic;
using PortalBuilder.Base;
using PortalBuilder.Base.Baseservices;

namespace PortalBuilder.PortalServices 
{
    /// <summary>
    /// garroRen Services declearation
    /// reference this when you need to get any service form garroRen
    /// </summary>
    public class oXPortalServices
    {
        #region Field
        /// <summary>
        /// Resource Manager procide access for service defined.
        /// </summary>
        private static ServiceManger m_Services= null;

        /// <summary>
        /// the new added service registered in this list which initialized in the late time.
        /// </summary>
        private static List<IService> m_NewServices = new List<IService>();

        /// <summary>
        /// Sync lock
        /// </summary>
        private static object lockObject = new object();

        /// <summary>
        /// is service initialized
        /// </summary>
        private static bool IsInitialized = false;

        /// <summary>
        /// Set once the manager is filled and initialized; until then every read of Services
        /// takes the lock.
        /// </summary>
        private static volatile bool m_ServicesReady = false;
        #endregion 

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="oXPortalServices"/> class.
        /// </summary>
        protected oXPortalServices()
        {
        }
        #endregion

        #region public properties and methods
        /// <summary>
        /// Gets the resource service.
        /// </summary>
        public static ServiceManger Services
        {
            get
            {
                // This ready check outside the lock keeps later reads lock-free; the manager is
                // only reported ready after it is filled and initialized under the lock.
                if (!m_ServicesReady)
                {
                    lock (lockObject)
                    {
                        // The base services are queued once per manager; AddNewService lists
                        // them because no initialized manager exists yet.
                        if (!IsInitialized) Initilaize();
                        
                        // Only a fresh manager receives the listed services.
                        if (m_Services == null)
                        {
                            m_Services = new ServiceManger();

                            // Services are added in list order, so any added through AddNewService
                            // before the first read come ahead of the three base services.
                            foreach (IService service in m_NewServices)
                            {
                                m_Services.AddService(service);
                            }
                            // A null config collection is passed, so initialization gets no
                            // external configuration from here.
                            m_Services.InitializeServices((ConfigCollection)null);

                            // Emptying the list after initialization keeps these services from
                            // being added again to a later manager.
                            m_NewServices.Clear();
                            m_ServicesReady = true;
                        }
                    }
                }
                return m_Services;
            }
        }

        /// <summary>
        /// Adds the new service.
        /// </summary>
        /// <param name="service">The service.</param>
        public static void AddNewService(IService service)
        {
            lock (lockObject)
            {
            // The manager's state decides the route: with no manager, or one not yet initialized,
            // the service waits in the list for the next read of Services.
            if (m_Services != null && m_Services.IsInitialized)
            {
                // Services returns the existing manager here; a non-null one is never replaced.
                Services.AddService(service);
            }else
            {
                m_NewServices.Add(service);
            }
            }
        }

        /// <summary>
        /// Initilaizes this instance.
        /// </summary>
        public static void Initilaize()
        {
           // This guard makes repeated calls do nothing once the base services are queued.
           if (IsInitialized) return;
           //注入基础服务 Injection
           AddNewService(new ResourceService());
           AddNewService(new LanguageManager());
           AddNewService(new LanguageService());
           IsInitialized = true;
           
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or
        /// resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            if (m_Services != null)
            {
                m_Services.Dispose();
            }
            // After this, the next read of Services builds a new manager and queues the base
            // services for it again.
            IsInitialized = false;
            m_ServicesReady = false;
            m_Services = null;
        }
        #endregion


        
    }
}
