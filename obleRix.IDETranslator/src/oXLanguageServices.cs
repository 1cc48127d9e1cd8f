/*
 * The IDE translator's own language services: a language manager and a language service kept
 * apart from the IDE's, so loading a folder for translation leaves the IDE's current language
 * alone. Config holds "LanguagePath", the folder being translated; it is handed to the services
 * when they are built on the first read of Services.
 */
using PortalBuilder.Base.Baseservices;

namespace PortalBuilder.Base
{
    public class oXLanguageServices
    {
        static private ServiceManger m_Services = null;
        static private ConfigCollection m_Config = null;
        static private object lockObject = new object();

        /// <summary>
        /// Protected, so the class is used only through its static members.
        /// </summary>
        protected oXLanguageServices()
        { }

        public static ConfigCollection Config
        {
            get { return m_Config; }
            set { m_Config = value; }
        }

        public static ServiceManger Services
        {
            get
            {
                if (m_Services == null)
                {
                    lock (lockObject)
                    {
                        if (m_Services == null)
                        {
                            ServiceManger services = new ServiceManger();
                            services.AddService(new LanguageManager());
                            services.AddService(new LanguageService());
                            services.InitializeServices(m_Config);
                            m_Services = services;
                        }
                    }
                }
                return m_Services;
            }
        }
    }
}
