/*
 * Declares the contract for saving, loading and copying portals, and hands out one process-wide
 * saver. The Saver property creates a DefaultPortalSaver on first use and returns that same
 * instance afterward.
 */
using System;

namespace PortalBuilder.IDE
{
    public interface IPortalSaver
    {
        bool Save(Model.PortalDescriptor portalDescriptor, string descriptorFile);
        Model.PortalDescriptor Load(string descriptorFile, bool loadPortal);

        string[] SerializerTypes { get; }

        bool CopyPortalData(string oldPortalDescriptorFile, string newPortalDescruptorFile);

        event EventHandler PortalSaved;
    }

    public sealed class oXPortalSaver
    {
        private oXPortalSaver()
        {
        }
        ~oXPortalSaver()
        {
        }

        /// <summary>
        /// Set only once, by the Saver getter. Every caller shares it, including its PortalSaved
        /// subscribers.
        /// </summary>
        private static IPortalSaver m_Saver = null;
        private static object lockObj = new object();

        public static IPortalSaver Saver
        {
            get
            {
                // The outer check skips locking once the instance exists. The inner check stops
                // two threads that both passed the outer test from creating two savers.
                if (m_Saver == null)
                {
                    lock (lockObj)
                    {
                        if (m_Saver == null)
                        {
                            m_Saver = new DefaultPortalSaver();
                        }
                    }
                }
                return m_Saver;
            }
        }
    }
}
