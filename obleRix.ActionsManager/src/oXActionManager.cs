/*
 * Lazily creates one DefaultActionManager on the first read of Manager, using double-checked
 * locking on lockObject so that concurrent first readers still share a single instance; the
 * protected constructor blocks outside instantiation.
 */
namespace PortalBuilder.Actions
{
    /// <summary>
    /// Provides the shared IActionManager instance.
    /// </summary>
    public class oXActionManager
    {
        private static IActionManager m_Manager = null;
        protected oXActionManager() { }
        private static object lockObject = new object();
        public static IActionManager Manager
        {

            get
            {
                if (m_Manager == null)
                {
                    lock (lockObject)
                    {
                        if (m_Manager == null)
                            m_Manager = new DefaultActionManager();
                    }
                }
                return m_Manager;
            }

        }
    }
}
