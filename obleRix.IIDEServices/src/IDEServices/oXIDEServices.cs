/*
 * Keeps one process-wide service manager that is built on first read of Services and filled with
 * services queued before it existed. AddNewService queues services until the manager is
 * initialized and registers them directly after that. Initilaize queues the standard log, undo,
 * resource, language and menu services, then reads Services to build the manager and attach
 * logging. The getter takes the lock only until the manager is ready; AddNewService always takes it.
 */
using System.Collections.Generic;

using PortalBuilder.Base;
using PortalBuilder.Base.Baseservices;

namespace PortalBuilder.IDEServices
{
    public class oXIDEServices
    {
        static private ServiceManger m_Services = null;
        static private List<IService> m_NewServices = new List<IService>();
        static private object lockObject = new object();
        static private bool IsInitialized = false;
        static private volatile bool m_ServicesReady = false;

        /// <summary>
        /// The finalizer of any instance disposes the shared static manager.
        /// </summary>
        ~oXIDEServices() { Dispose(); }

        /// <summary>
        /// Protected, so only subclasses can create instances.
        /// </summary>
        protected oXIDEServices()
        { }
       
        public static ServiceManger Services
        {
            get
            {   
                //protect from mutitreading
                if (!m_ServicesReady)
                {
                    lock (lockObject)
                    {
                        // Initilaize reads Services again on this thread. The lock is re-entrant
                        // and IsInitialized is already true by then, so that inner read builds and
                        // initializes the manager, and this outer read skips the block below.
                        if (IsInitialized == false) Initilaize();

                        if (m_Services == null)
                        {
                            m_Services = new ServiceManger();

                            foreach (IService service in m_NewServices)
                                m_Services.AddService(service);

                            m_Services.InitializeServices(null);

                            // Clearing the queue keeps a later rebuild from registering these
                            // instances a second time.
                            m_NewServices.Clear();
                            m_ServicesReady = true;
                        }
                    }
                }
                return m_Services;
            }
        }

        public static void AddNewService(IService service)
        {
            lock (lockObject)
            {
            //The ServiceManager already existis and initialized 
            if (m_Services != null && m_Services.IsInitialized)
            {
                Services.AddService(service);
            }
            else //the ServiceManager doesn't exist yet
            {
                m_NewServices.Add(service);
            }
            }
        }

        /// <summary>
        /// IsInitialized is set before the Services read at the end. Without that order, the getter
        /// would call back into this method.
        /// </summary>
        public static void Initilaize()
        {
            //this method only can called once per obleRix.Designer instance
            if (IsInitialized) return;

            AddNewService(new LogService());
            AddNewService(new MementoService());

            AddNewService(new ResourceService());

            AddNewService(new LanguageManager());
            AddNewService(new LanguageService());
            AddNewService(new MenuService());

            IsInitialized = true;

            oXLog.AttachLogService(Services.GetService(typeof(ILogService)) as ILogService);
            

        }

        public void Dispose()
        {
            if (m_Services != null)
                m_Services.Dispose();
            // IsInitialized stays true, so the next read of Services builds a new manager holding
            // only services queued since this point.
            m_ServicesReady = false;
            m_Services = null;
        }

        
    }
}
