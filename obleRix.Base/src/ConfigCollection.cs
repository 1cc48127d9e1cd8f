/*
 * Dictionary of configuration values by string key. Its indexer returns null for a missing key and
 * adds the key on write.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace PortalBuilder.Base
{
    [XmlInclude(typeof(Dictionary<string, Object>))]
    public class ConfigCollection : System.Collections.Generic.Dictionary<string, Object>
    {
        /// <summary>
        /// Hides the base indexer, so this handling of missing keys applies only through a
        /// ConfigCollection reference.
        /// </summary>
        public Object this[string key]
        {
            get
            {
                if (this.ContainsKey(key))
                    return base[key];
                else
                    return null;
            }
            set
            {
                if (this.ContainsKey(key))
                    base[key] = value;
                else
                    this.Add(key, value);
            }
        }

        public ConfigCollection()
            : base()
        { 
        
        }
    }
}
