/*
 * Holds the settings for the update-row action: the source data group name and a map from each
 * destination column to a source column, runtime value name or literal. The XML serializer skips
 * the map, so ConfigValues carries it instead. Each read builds a new list of key and value nodes,
 * and each write adds such a list's entries back into the map. The nested classes are the node and
 * collection types used in that list.
 */
using System.Collections;
using System.Xml.Serialization;
using System.Collections.Generic;
using PortalBuilder.Model;

namespace PortalBuilder.Actions
{
    [XmlInclude(typeof(ConfigNodeEx))]
    [XmlInclude(typeof(ArrayList))]
    [XmlInclude(typeof(ConfigNodeCollectionEx))]
    public class UpdateRowCustomConfig : IActionConfig
    {
        private string m_SourceDG = string.Empty;
        private Dictionary<string, string> m_DestinationRowsValues = new Dictionary<string,string>();

        public UpdateRowCustomConfig() { }


        public string SourceDG
        {
            get { return m_SourceDG; }
            set { m_SourceDG = value; }
        }
     
        /// <summary>
        /// Dictionary is not supported by XmlSerializer, so ConfigValues carries these entries
        /// instead.
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, string> DestinationRowsValues
        {   
            get { return m_DestinationRowsValues; }
            set { m_DestinationRowsValues = value; }
        }

        public ConfigNodeCollectionEx ConfigValues
        {
            get
            {
                // A new collection is built on every read, so changes to it do not reach the map.
                ConfigNodeCollectionEx obj = new ConfigNodeCollectionEx();
                foreach (string s in m_DestinationRowsValues.Keys)
                {
                    ConfigNodeEx sd = new ConfigNodeEx();
                    sd.Key = s;
                    sd.Value = m_DestinationRowsValues[s];
                    obj.Items.Add(sd);
                }
                return obj;
            }
            set
            {
                // A null value leaves the map unchanged.
                if (value != null)
                {
                    ConfigNodeCollectionEx configNodeCollection = value;
                    foreach (ConfigNodeEx c in configNodeCollection.Items)
                        m_DestinationRowsValues.Add(c.Key, c.Value);
                }
            }
        }

        [XmlInclude(typeof(InsertOtherDGConfig.ConfigNode))]
        [XmlInclude(typeof(ArrayList))]
        public class ConfigNodeCollectionEx
        {
            private ArrayList list = new ArrayList();

            public ConfigNodeCollectionEx()
            { }

            public ArrayList Items
            {
                get { return this.list; }
                set { this.list = value; }
            }
        }

        public class ConfigNodeEx
        {
            private string m_Key = "";
            private string m_Value = "";

            public ConfigNodeEx() { }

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
}
