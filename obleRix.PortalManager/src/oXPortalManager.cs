/*
 * Gives the whole IDE a single portal manager through the static Manager property, building a
 * DefaultPortalManager on the first read and returning that same instance on every later read.
 */
using System;
using PortalBuilder.PortalManager;

namespace PortalBuilder.IDE
{
    /// <summary>
    /// Static access to the IDE's one portal manager, created on first use.
    /// </summary>
    public sealed class oXPortalManager
    {
        private static IPortalManager m_Manager = null;
        private static object lockObj = new object();

        private oXPortalManager()
        {
        }

        public static IPortalManager Manager
        {
            get
            {
                if (m_Manager == null)
                {
                    lock (lockObj)
                    {
                        // Checked again under the lock, so two threads racing on the first read
                        // still build just one manager.
                        if (m_Manager == null)
                            m_Manager = new DefaultPortalManager();
                    }
                }
                return m_Manager;
            }
        }
    }
}
