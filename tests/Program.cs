using System;
using PortalBuilder.Base;
using Xunit;

// The program keeps its services, factories and add-ins in static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PortalBuilder.Tests
{
    /// <summary>
    /// Sets the program's parts going as its start does: the add-in manager reads the manifests
    /// beside the assemblies and builds the add-ins.
    /// </summary>
    static class Program
    {
        private static bool m_Started = false;

        public static void Start()
        {
            if (m_Started)
                return;
            IPortalAddinManager manager = PortalAddingManager.Manager;
            manager.Addins.Clear();
            manager.AddinPath = AppDomain.CurrentDomain.BaseDirectory;
            manager.ReadAddins();
            manager.BuildAddins();
            m_Started = true;
        }
    }
}
