/*
 * Holds help-engine settings as string key/value pairs and persists them in HelpEngine.config
 * under the Help folder, as an XML-serialized list of ConfigNode items. The static Config property
 * loads the settings once, on first use. Read overlays the file's nodes on the constructor's
 * defaults; when no file exists it writes one with the defaults, and on any error it falls back to
 * the defaults. Save always writes the current static instance, so Read publishes the new instance
 * before saving.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Collections;

namespace PortalBuilder.HelpEngine
{
    public class HelpEngineConfig : Base.ConfigCollection
    {
        public const string ConfigFileName = "HelpEngine.config";
        protected const string KEY_DefaultChmFile = "Default_ChmFile";
        protected const string KEY_DefaultHelpEntries = "Default_HelpEntries";
        protected const string KEY_Default_HelpConv = "Default_HelpConv";

        /// <summary>
        /// Defaults are set here so that keys missing from the file keep these values after Read.
        /// </summary>
        public HelpEngineConfig() 
        {
            this.DefaultChmFile = "PortalBuilder.chm";
            this.DefaultHelpEntries = "HelpEntries.xml";
            this.DefaultHelpConv = "HelpConv.xml";
        }
        ~HelpEngineConfig() { }
       
        public string DefaultChmFile
        {
            get { return (string)this[KEY_DefaultChmFile]; }
            set { this[KEY_DefaultChmFile] = value; }
        }
        public string DefaultHelpEntries
        {
            get { return (string)this[KEY_DefaultHelpEntries]; }
            set { this[KEY_DefaultHelpEntries] = value; }
        }
        public string DefaultHelpConv
        {
            get { return (string)this[KEY_Default_HelpConv]; }
            set { this[KEY_Default_HelpConv] = value; }
        }

        /// <summary>
        /// A duplicate key overwrites the earlier value, so the last node with that key in the file
        /// wins.
        /// </summary>
        public void Add(ConfigNode node)
        {
            if (this.ContainsKey(node.Key)) this[node.Key] = node.Value;
            else this.Add(node.Key, node.Value);
        }
        #region Help engine config

        private static object lockObj = new object();
        /// <summary>
        /// path must end with a directory separator because the file name is appended directly. Any
        /// read or parse failure is swallowed and yields a defaults-only instance. A missing file
        /// is created with the defaults, and if that write fails the defaults are still returned.
        /// </summary>
        public static HelpEngineConfig Read(string path)
        {
            HelpEngineConfig helpConfig = null;
            StreamReader sr = null;
            try
            {
                string strConfig = path + ConfigFileName;
                if (File.Exists(strConfig))
                {
                    sr = new StreamReader(strConfig);
                    ArrayList nodeList = new ArrayList();
                    XmlSerializer xml = new XmlSerializer(typeof(ArrayList), new Type[] { typeof(ConfigNode) });
                    nodeList = (ArrayList)xml.Deserialize(sr);
                    helpConfig = new HelpEngineConfig();
                    foreach (ConfigNode node in nodeList)
                    {
                        helpConfig.Add(node);
                    }
                }
                else
                {
                    helpConfig = new HelpEngineConfig();
                    // Save serializes m_Config rather than a parameter, so the new instance must
                    // be assigned here first.
                    m_Config = helpConfig;
                    Save(path);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                if (sr != null)
                {
                    sr.Close();
                    sr.Dispose();
                }
                // This guarantees a non-null result even after a caught exception.
                if (helpConfig == null) helpConfig = new HelpEngineConfig();
            }
            return helpConfig;
        }

        private static object lockObj1 = new object();
        /// <summary>
        /// This writes every key of the static instance, with each value as a string, and
        /// overwrites the file. Failures such as a missing Help folder propagate to the caller.
        /// </summary>
        public static bool Save(string path)
        {
            StreamWriter sw = null;
            try
            {
                lock (lockObj1)
                {
                    string strConfig = path + ConfigFileName;
                    ArrayList nodeList = new ArrayList();
                    foreach (string key in m_Config.Keys)
                    {
                        nodeList.Add(new ConfigNode(key, m_Config[key].ToString()));
                    }
                    sw = new StreamWriter(strConfig, false);
                    XmlSerializer xml = new XmlSerializer(nodeList.GetType(), new Type[] { typeof(ConfigNode) });
                    xml.Serialize(sw, nodeList);
                }
            }
            catch (Exception ep)
            {
                throw ep;
            }
            finally
            {
                if (sw != null) sw.Close();
                sw = null;
            }
            return true;
        }

        /// <summary>
        /// This shared instance is null until Config first reads it or the setter assigns it.
        /// </summary>
        private static HelpEngineConfig m_Config = null;
        public static HelpEngineConfig Config
        {
            get
            {
                // The double-checked lock ensures concurrent first uses read the file only once.
                // The setter replaces the instance without taking the lock.
                if (m_Config == null)
                {
                    lock (lockObj)
                    {
                        string helpPath = AppDomain.CurrentDomain.BaseDirectory + "Help\\";
                        if (m_Config == null) m_Config = Read(helpPath);
                    }       
                }
                return m_Config;
            }
            set { m_Config = value; }
        }
        #endregion
    }

}
