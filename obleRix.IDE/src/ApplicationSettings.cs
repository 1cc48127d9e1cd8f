/*
 * Opens one shared, lazily loaded configuration from the file "Application.config" in the
 * application's base directory, and saves it back. ExePath builds that file path once and Config
 * opens the mapped configuration on first use. Both guard their initialisation with the same lock
 * and a check repeated inside it. Save writes only the modified sections and then drops the cached
 * object, so the next Config read reloads the file from disk.
 */
using System;
using System.Configuration;
namespace PortalBuilder.IDE
{
   public class ApplicationSettings
    {
        static Configuration m_Config = null;
        static string m_ExePath = "";
        static object lockObject = new object();
        public ApplicationSettings()
        {
            
        }

        static void BuildDeafultConfig()
        {
           // All four mapped file names point at the same file, so executable, user and machine
           // levels all read and write this single Application.config.
           ExeConfigurationFileMap ecMapping = new ExeConfigurationFileMap();
           ecMapping.ExeConfigFilename = ExePath;
            ecMapping.LocalUserConfigFilename =ExePath;
            ecMapping.MachineConfigFilename = ExePath;
            ecMapping.RoamingUserConfigFilename = ExePath;
           m_Config = ConfigurationManager.OpenMappedExeConfiguration(ecMapping, ConfigurationUserLevel.None);
        }
        public static string ExePath
        {
            get
            {
                if (string.IsNullOrEmpty(m_ExePath))
                {
                    lock (lockObject)
                    {
                        if (string.IsNullOrEmpty(m_ExePath))
                        {
                            m_ExePath = AppDomain.CurrentDomain.BaseDirectory + "Application.config";
                            
                        }
                    }
                }

                return m_ExePath;
            }
        }

        public static Configuration Config
        {
            get
            {
                 // Read into a local first: if Save clears m_Config after the null check, this
                 // getter still returns the object it saw, or rebuilds it inside the lock, and
                 // never returns null.
                 Configuration config = m_Config;
                 if (config == null)
                 {
                     lock (lockObject)
                     {
                         if (m_Config == null)
                             BuildDeafultConfig();
                         config = m_Config;
                     }
                 }
                 return config;
            }
        }
        public static void Save()
        {
            lock (lockObject)
            {
                    // Config takes lockObject again; the lock is re-entrant for the same thread,
                    // so this nested acquisition does not block.
                    Config.Save(ConfigurationSaveMode.Modified);
                    // Clearing the cache after saving makes the next Config access reopen the file
                    // rather than reuse the saved instance.
                    m_Config = null;
            }
        }
    }
}
