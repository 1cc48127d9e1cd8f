/*
 * Marks a class with command ID strings; AllowMultiple lets one class carry several
 * CommandAttribute instances, each holding its own ID.
 */
using System;

namespace PortalBuilder.Base
{

    [AttributeUsage(AttributeTargets.Class, AllowMultiple=true)]     
    public class CommandAttribute : System.Attribute
    {
        private string m_CommandID = string.Empty;
        private Type m_CommandType = null;

        public CommandAttribute(string commandID)
        {
            m_CommandID = commandID;
        }

        public string CommandID
        {
            get
            {
                return this.m_CommandID;
            }
            set
            {
                this.m_CommandID = value;
            }
        }
    }
}
