/*
 * Class-level attribute pairing a layout name with the type that implements it. oXWorkSpace.Create
 * matches on LayoutName and instantiates LayoutType.
 */
using System;

namespace PortalBuilder.IDE
{
    [AttributeUsage(AttributeTargets.Class)]
    public class WorkspaceLayoutAttribute : Attribute
    {
        private Type m_LayoutType;
        private string m_LayoutName = "";
        /// <summary>
        /// Leaves LayoutName empty and LayoutType null; creating a layout from such an attribute
        /// would pass null to Activator, which throws.
        /// </summary>
        public WorkspaceLayoutAttribute()
        {
        }
        public WorkspaceLayoutAttribute(string layoutName, Type layoutType)
            : this()
        {
            m_LayoutName = layoutName;
            m_LayoutType = layoutType;
        }

        public string LayoutName
        {
            get { return m_LayoutName; }
        }

        public Type LayoutType
        {
            get { return m_LayoutType; }
        }
    }
}
