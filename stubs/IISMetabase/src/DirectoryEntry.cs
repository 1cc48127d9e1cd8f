// Stand-in of the IIS metabase as ADSI shows it (IIS://<host>/W3SVC/...), for the installer: keys,
// their schema class and multi-valued properties, kept in the XML file that the setting "Metabase"
// names (relative to the program's folder). A key without a property inherits its parent's.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace IISMetabase
{
    /// <summary>
    /// Keeps each metabase key as a Key element of an XML file, loaded from disk again on every
    /// lookup, instead of binding through ADSI. A property is read on first use, from the key or
    /// else its nearest parent, and CommitChanges writes back only the properties changed by an
    /// indexer or Value.
    /// </summary>
    public class DirectoryEntry : IDisposable
    {
        private readonly string m_Key;
        private string m_SchemaClassName;
        private readonly PropertyCollection m_Properties;

        public DirectoryEntry(string path)
        {
            m_Key = KeyOf(path);
            XElement key = Find(Load(), m_Key);
            // A path with no key gives a null SchemaClassName here, where ADSI throws when it
            // binds to a path that does not exist.
            m_SchemaClassName = key == null ? null : (string)key.Attribute("Class");
            m_Properties = new PropertyCollection(this);
        }

        public static bool Exists(string path)
        {
            return Find(Load(), KeyOf(path)) != null;
        }

        public string SchemaClassName
        {
            get { return m_SchemaClassName; }
        }

        public PropertyCollection Properties
        {
            get { return m_Properties; }
        }

        public DirectoryEntries Children
        {
            get { return new DirectoryEntries(this); }
        }

        /// <summary>
        /// Writes the key, and the properties set on it, into the metabase.
        /// </summary>
        public void CommitChanges()
        {
            XDocument metabase = Load();
            XElement key = Find(metabase, m_Key);
            if (key == null)
            {
                key = new XElement("Key", new XAttribute("Path", m_Key), new XAttribute("Class", m_SchemaClassName ?? ""));
                metabase.Root.Add(key);
            }
            foreach (KeyValuePair<string, PropertyValueCollection> property in m_Properties.Changed)
            {
                key.Elements("Property").Where(p => (string)p.Attribute("Name") == property.Key).Remove();
                key.Add(new XElement("Property", new XAttribute("Name", property.Key),
                    property.Value.Values.Select(v => new XElement("Value", Convert.ToString(v)))));
            }
            metabase.Save(FileName);
        }

        /// <summary>
        /// AppCreate(inProcess) makes the key an application: its root and isolation.
        /// </summary>
        public object Invoke(string methodName, params object[] args)
        {
            // Only AppCreate is handled; ADSI's Invoke calls any method the object has.
            if (methodName != "AppCreate")
                throw new NotSupportedException(methodName);
            m_Properties["AppRoot"].Value = "/LM/" + m_Key;
            m_Properties["AppIsolated"].Value = (bool)args[0] ? 0 : 2;
            return null;
        }

        /// <summary>
        /// Does nothing here; the System.DirectoryServices Close releases the bound ADSI object.
        /// </summary>
        public void Close()
        {
        }

        public void Dispose()
        {
            Close();
        }

        internal string Key
        {
            get { return m_Key; }
        }

        internal static DirectoryEntry NewKey(string path, string schemaClassName)
        {
            DirectoryEntry entry = new DirectoryEntry(path);
            entry.m_SchemaClassName = schemaClassName;
            return entry;
        }

        /// <summary>
        /// The values of a property on the key or, when it has none, on the nearest parent.
        /// </summary>
        internal List<object> Read(string name)
        {
            XDocument metabase = Load();
            for (string key = m_Key; key.Length > 0; key = key.Contains("/") ? key.Substring(0, key.LastIndexOf('/')) : "")
            {
                XElement found = Find(metabase, key);
                XElement property = found == null ? null : found.Elements("Property").FirstOrDefault(p => (string)p.Attribute("Name") == name);
                if (property != null)
                    return property.Elements("Value").Select(v => (object)v.Value).ToList();
            }
            return new List<object>();
        }

        private static string FileName
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["Metabase"] ?? "Metabase.xml"); }
        }

        private static XDocument Load()
        {
            return XDocument.Load(FileName);
        }

        private static XElement Find(XDocument metabase, string key)
        {
            return metabase.Root.Elements("Key").FirstOrDefault(k => string.Equals((string)k.Attribute("Path"), key, StringComparison.OrdinalIgnoreCase));
        }

        // IIS://localhost/W3SVC/1/Root/Portal gives W3SVC/1/Root/Portal.
        private static string KeyOf(string path)
        {
            string rest = path.Substring("IIS://".Length);
            return rest.Substring(rest.IndexOf('/') + 1).TrimEnd('/');
        }
    }

    public class DirectoryEntries
    {
        private readonly DirectoryEntry m_Parent;

        internal DirectoryEntries(DirectoryEntry parent)
        {
            m_Parent = parent;
        }

        /// <summary>
        /// A new key under the parent; it is written by its CommitChanges.
        /// </summary>
        public DirectoryEntry Add(string name, string schemaClassName)
        {
            return DirectoryEntry.NewKey("IIS://localhost/" + m_Parent.Key + "/" + name, schemaClassName);
        }
    }

    public class PropertyCollection
    {
        private readonly DirectoryEntry m_Entry;
        private readonly Dictionary<string, PropertyValueCollection> m_Read = new Dictionary<string, PropertyValueCollection>();

        internal PropertyCollection(DirectoryEntry entry)
        {
            m_Entry = entry;
        }

        public PropertyValueCollection this[string name]
        {
            get
            {
                PropertyValueCollection values;
                if (!m_Read.TryGetValue(name, out values))
                    m_Read[name] = values = new PropertyValueCollection(m_Entry.Read(name));
                return values;
            }
        }

        internal IEnumerable<KeyValuePair<string, PropertyValueCollection>> Changed
        {
            get { return m_Read.Where(p => p.Value.Changed); }
        }
    }

    public class PropertyValueCollection
    {
        private List<object> m_Values;

        internal PropertyValueCollection(List<object> values)
        {
            m_Values = values;
        }

        internal bool Changed { get; private set; }

        internal List<object> Values
        {
            get { return m_Values; }
        }

        public object this[int index]
        {
            get { return m_Values[index]; }
            set
            {
                // An index one past the end appends here; the System.DirectoryServices collection
                // throws for an index out of range.
                if (index == m_Values.Count)
                    m_Values.Add(value);
                else
                    m_Values[index] = value;
                Changed = true;
            }
        }

        /// <summary>
        /// Null without values, the value itself with one, an array of them with more.
        /// </summary>
        public object Value
        {
            get { return m_Values.Count == 0 ? null : m_Values.Count == 1 ? m_Values[0] : m_Values.ToArray(); }
            set
            {
                m_Values = value is object[] ? new List<object>((object[])value) : new List<object> { value };
                Changed = true;
            }
        }
    }
}
