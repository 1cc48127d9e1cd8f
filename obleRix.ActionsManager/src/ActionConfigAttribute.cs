using System;

namespace PortalBuilder.Actions
{
    /// <summary>
    /// Marks a class as an action's configuration and names its type, assembly-qualified, as the
    /// action's ActionConfigType names it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ActionConfigAttribute : Attribute
    {
        private string m_ConfigType = string.Empty;

        public string ConfigType
        {
            get { return m_ConfigType; }
            set { m_ConfigType = value; }
        }
    }
}
