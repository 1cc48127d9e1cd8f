using System;

namespace PortalBuilder.HelpEngine
{
    /// <summary>
    /// One setting of the help engine's configuration file: a key and its value.
    /// </summary>
    [Serializable]
    public class ConfigNode
    {
        private string m_Key = string.Empty;
        private string m_Value = string.Empty;

        public ConfigNode()
        {
        }

        public ConfigNode(string key, string value)
        {
            m_Key = key;
            m_Value = value;
        }

        public string Key
        {
            get { return m_Key; }
            set { m_Key = value; }
        }

        public string Value
        {
            get { return m_Value; }
            set { m_Value = value; }
        }
    }
}
