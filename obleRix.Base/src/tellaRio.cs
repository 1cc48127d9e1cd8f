/*
 * Global access point to the command factory, defaulting lazily to a DefaultCommandFactory.
 */
namespace PortalBuilder.Base
{
    public sealed class tellaRio
    {
         private static object lockObj = new object();

        private tellaRio()
        {
        }

        private static ICommandFactory m_Factory = null;

        /// <summary>
        /// If no factory is attached this propert will retun DefaultCommandFactory instance
        /// </summary>
        public static ICommandFactory Factory
        {
            get
            {
                if (m_Factory == null)
                {
                    lock (lockObj)
                    {
                        // Double-checked so that concurrent first reads create only one default
                        // factory.
                        if (m_Factory == null)
                            m_Factory = new DefaultCommandFactory();
                    }
                }
                return m_Factory;
            }
            set
            {
                 // Replaces the current factory; assigning null makes the next get create a fresh
                 // DefaultCommandFactory, discarding earlier registrations.
                 m_Factory =value;
            }
        }

      
    }
}
