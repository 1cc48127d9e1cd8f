using System.Collections.Generic;
using PortalBuilder.Model;

namespace PortalBuilder.Actions
{
    /// <summary>
    /// An action's configuration kept as named values, read and written through the indexer; a
    /// name never set reads as null.
    /// </summary>
    public abstract class ActionConfigBase : IActionConfig
    {
        private Dictionary<string, object> m_Values = new Dictionary<string, object>();

        public object this[string name]
        {
            get
            {
                object value;
                return m_Values.TryGetValue(name, out value) ? value : null;
            }
            set { m_Values[name] = value; }
        }
    }
}
