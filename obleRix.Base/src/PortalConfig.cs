using System;
using System.IO;
using System.Xml;
using PortalBuilder.Base;

namespace PortalBuilder
{
    /// <summary>
    /// The settings of a deployed portal, kept in PortalConfig.xml in the web application's folder:
    /// the portal it runs, its database and the mail and directory servers it uses. Each setting
    /// is an entry of the collection under its key (KEY_ and the setting's name), so the whole
    /// configuration can be handed to a database provider.
    /// </summary>
    [Serializable]
    public class PortalConfig : ConfigCollection
    {
        public const string FILE_NAME = "PortalConfig.xml";

        private static PortalConfig m_Config = null;
        private string m_PortalConfigPath = string.Empty;

        public PortalConfig()
        {
        }

        /// <summary>
        /// The configuration of the running application, read from its folder on first use.
        /// </summary>
        public static PortalConfig Config
        {
            get
            {
                if (m_Config == null)
                    m_Config = Read(AppDomain.CurrentDomain.BaseDirectory);
                return m_Config;
            }
        }

        /// <summary>
        /// Reads the configuration kept in a folder; a folder without one gives an empty one.
        /// </summary>
        public static PortalConfig Read(string folder)
        {
            PortalConfig config = new PortalConfig();
            if (!folder.EndsWith("\\") && !folder.EndsWith("/"))
                folder += "\\";
            config.m_PortalConfigPath = folder;
            if (File.Exists(folder + FILE_NAME))
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(folder + FILE_NAME);
                foreach (XmlNode node in doc.DocumentElement.ChildNodes)
                    if (node is XmlElement)
                        config[((XmlElement)node).GetAttribute("Key")] = ((XmlElement)node).GetAttribute("Value");
            }
            return config;
        }

        /// <summary>
        /// Writes the running configuration into a folder, which becomes its folder.
        /// </summary>
        public static void Save(string folder)
        {
            if (!folder.EndsWith("\\") && !folder.EndsWith("/"))
                folder += "\\";
            Config.m_PortalConfigPath = folder;
            Config.Save();
        }

        public void Save()
        {
            XmlTextWriter writer = new XmlTextWriter(m_PortalConfigPath + FILE_NAME, System.Text.Encoding.UTF8);
            writer.Formatting = Formatting.Indented;
            writer.WriteStartDocument();
            writer.WriteStartElement("PortalConfig");
            foreach (string key in Keys)
            {
                writer.WriteStartElement("Setting");
                writer.WriteAttributeString("Key", key);
                writer.WriteAttributeString("Value", Convert.ToString(this[key]));
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
            writer.Close();
        }

        /// <summary>
        /// The folder the configuration is kept in, ending in a separator.
        /// </summary>
        public string PortalConfigPath
        {
            get { return m_PortalConfigPath; }
        }

        private string GetText(string name)
        {
            return Convert.ToString(this["KEY_" + name]);
        }

        private void SetText(string name, object value)
        {
            this["KEY_" + name] = Convert.ToString(value);
        }

        public string PortalName { get { return GetText("PortalName"); } set { SetText("PortalName", value); } }
        public string PortalDescriptorName { get { return GetText("PortalDescriptorName"); } set { SetText("PortalDescriptorName", value); } }
        public string ApplicationName { get { return GetText("ApplicationName"); } set { SetText("ApplicationName", value); } }
        public string VirtualDirectory { get { return GetText("VirtualDirectory"); } set { SetText("VirtualDirectory", value); } }
        public bool NewPortal { get { return GetText("NewPortal") == bool.TrueString; } set { SetText("NewPortal", value); } }
        public string DBProvider { get { return GetText("DBProvider"); } set { SetText("DBProvider", value); } }
        public string SQLServer { get { return GetText("SQLServer"); } set { SetText("SQLServer", value); } }
        public string SQLDatabase { get { return GetText("SQLDatabase"); } set { SetText("SQLDatabase", value); } }
        public string SQLAuthorization { get { return GetText("SQLAuthorization"); } set { SetText("SQLAuthorization", value); } }
        public string SQLUserName { get { return GetText("SQLUserName"); } set { SetText("SQLUserName", value); } }
        public string SQLPassword { get { return GetText("SQLPassword"); } set { SetText("SQLPassword", value); } }
        public string SMTPHost { get { return GetText("SMTPHost"); } set { SetText("SMTPHost", value); } }
        public int SMTPPort { get { int port; return int.TryParse(GetText("SMTPPort"), out port) ? port : 25; } set { SetText("SMTPPort", value); } }
        public string SMTPUser { get { return GetText("SMTPUser"); } set { SetText("SMTPUser", value); } }
        public string SMTPUserPassword { get { return GetText("SMTPUserPassword"); } set { SetText("SMTPUserPassword", value); } }
        public bool UseLDAP { get { return GetText("UseLDAP") == bool.TrueString; } set { SetText("UseLDAP", value); } }
        public string LDAPServer { get { return GetText("LDAPServer"); } set { SetText("LDAPServer", value); } }
        public string LDAPUser { get { return GetText("LDAPUser"); } set { SetText("LDAPUser", value); } }
        public string LDAPPassword { get { return GetText("LDAPPassword"); } set { SetText("LDAPPassword", value); } }
    }
}
