/*
 * Gives the UI one shared language service, fetched once from the central registry under a lock.
 */
using PortalBuilder.Base;
using PortalBuilder.Base.Baseservices;
using PortalBuilder.IDEServices;

namespace PortalBuilder.IDE
{
    public sealed class cydeNex
    {
        private static ILanguageService m_Language = null;
        private static object lockObject = new object();

        
        /// <summary>
        /// The private constructor means the class is used only through its static member.
        /// </summary>
        private cydeNex() { }

        public static ILanguageService Language
        {
            get
            {
                //protect from multithreading
                if (m_Language == null)
                {
                    lock (lockObject)
                    {
                        if (m_Language == null)
                        {
                            if (m_Language == null)
                                m_Language = (ILanguageService)oXIDEServices.Services.GetService(typeof(ILanguageService));

                            // If the registry has no ILanguageService, a new LanguageService is
                            // created and cached, so Language never returns null.
                            if (m_Language == null)
                                m_Language = new LanguageService();
                        }
                    }
                }

                return m_Language;
            }            
        }
    }
}
