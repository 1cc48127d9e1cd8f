using System;
using System.IO;
using System.Reflection;
using PortalBuilder.Base;
using PortalBuilder.IDE;
using PortalBuilder.IDEServices;
using Xunit;

// The program keeps its services, factories and add-ins in static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PortalBuilder.Tests
{
    /// <summary>
    /// Sets the program's parts going as its start does: the IDE services, the add-ins that the
    /// manifests beside the assemblies name, and the workspace window shown.
    /// </summary>
    static class Program
    {
        private static bool m_Started = false;

        public static IWorkspace Start()
        {
            if (m_Started)
                return oXWorkSpace.WorkSpace;
            // The program reads its files at BaseDirectory + "Help\\..."; its own start under Mono
            // gives that folder with a closing separator, the test host's domain without one.
            if (!AppDomain.CurrentDomain.BaseDirectory.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                PropertyInfo setup = typeof(AppDomain).GetProperty("SetupInformationNoCopy", BindingFlags.NonPublic | BindingFlags.Instance);
                ((AppDomainSetup)setup.GetValue(AppDomain.CurrentDomain, null)).ApplicationBase += Path.DirectorySeparatorChar;
            }
            ServiceManger services = oXIDEServices.Services;
            // The program's start loads its language before the add-ins take their titles from it;
            // a test that ran earlier may have left other languages, or none, loaded.
            services.GetService<ILanguageManager>().LoadLanguages(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Language", "PortalBuilder"));
            IPortalAddinManager manager = PortalAddingManager.Manager;
            manager.Addins.Clear();
            manager.AddinPath = AppDomain.CurrentDomain.BaseDirectory;
            manager.ReadAddins();
            manager.BuildAddins();
            oXWorkSpace.WorkSpace.PrepareToShow();
            oXWorkSpace.WorkSpace.MainForm.Show();
            m_Started = true;
            return oXWorkSpace.WorkSpace;
        }
    }
}
