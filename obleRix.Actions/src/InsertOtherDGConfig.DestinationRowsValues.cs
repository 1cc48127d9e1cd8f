/*
 * Holds the destination row values of the insert-into-other-data-group action as a string
 * dictionary. XmlSerializer cannot handle Dictionary, so the dictionary is marked XmlIgnore and is
 * serialized as a list of key/value nodes through ConfigValues. Each read of ConfigValues builds a
 * node collection from the dictionary, and each write adds the nodes back into it.
 */
using System.Collections;
using System.Xml.Serialization;
using System.Collections.Generic;
using PortalBuilder.Model;

namespace PortalBuilder.Actions
{
    [XmlInclude(typeof(ConfigNodeCollection))]
    [XmlInclude(typeof(ConfigNode))]
    [XmlInclude(typeof(ArrayList))]
    public partial class InsertOtherDGConfig : IActionConfig
    {
        private Dictionary<string, string> m_DestinationRowsValues = new Dictionary<string, string>();

        public InsertOtherDGConfig() { }

        [XmlIgnore]
        public Dictionary<string, string> DestinationRowsValues
        {
            get { return m_DestinationRowsValues; }
            set { m_DestinationRowsValues = value; }
        }

        public ConfigNodeCollection ConfigValues
        {
            get 
            {
                // Each read returns a new snapshot, so changing its Items does not change the
                // dictionary.
                ConfigNodeCollection obj = new ConfigNodeCollection();
                foreach (string s in m_DestinationRowsValues.Keys)
                {
                    ConfigNode sd = new ConfigNode();
                    sd.Key = s;
                    sd.Value = m_DestinationRowsValues[s];
                    obj.Items.Add(sd);
                }
                return obj; 
            }
            set 
            { 
                // A null value is ignored. Otherwise the nodes are added to the existing entries
                // rather than replacing them. Dictionary.Add throws ArgumentException for a key
                // already present and ArgumentNullException for a null key.
                if(value != null)
                {
                    ConfigNodeCollection configNodeCollection = value;
                    // Items is an untyped ArrayList, so the foreach casts each element to
                    // ConfigNode and throws InvalidCastException on anything else.
                    foreach (ConfigNode c in configNodeCollection.Items)
                        m_DestinationRowsValues.Add(c.Key, c.Value);
                }
            }
        }

        /// <summary>
        /// XmlInclude tells the serializer that ConfigNode elements may appear inside the untyped
        /// ArrayList.
        /// </summary>
        [XmlInclude(typeof(ConfigNode))]
        [XmlInclude(typeof(ArrayList))]
        public class ConfigNodeCollection
        {
            private ArrayList list = new ArrayList();

            public ConfigNodeCollection()                                                     
            {}

            public ArrayList Items                                                           
            {
                get { return this.list; }
                set { this.list = value; }
            }
        }

        public class ConfigNode
        {
            private string m_Key = "";
            private string m_Value = "";

            public ConfigNode() { }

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
