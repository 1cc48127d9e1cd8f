/*
 * Describes one toolbox entry, a component type with its title, icon, group, tooltip and enabled
 * flag, and can create an instance of that type. The assembly-level ToolboxAssembly attribute
 * offers a virtual AddToolboxItems method that receives an IToolBoxPad. Its base version adds
 * nothing, so subclasses override it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Design;

namespace PortalBuilder.IDE
{          
    public class ToolboxItem : IToolboxItem 
    {
        private Type m_Type = null;
        private string m_Title = "";
        private Bitmap m_Icon = null;
        private string m_Group = "";
        private string m_Tooltip = "";
        private bool m_IsEnabled = true;

        public ToolboxItem(Type type)
        {
            // The type is fixed at construction; every other property starts empty, null or
            // enabled and can be changed later.
            m_Type = type; 
        }
		
        public string Title
        {
            get { return m_Title; }
            set { m_Title = value; }
        }

        public Bitmap Icon
        {
            get { return m_Icon; }
            set { m_Icon = value; }
        }

        public string Group
        {
            get { return m_Group; }
            set { m_Group = value; }
        }

        public string ToolTip
        {
            get { return m_Tooltip; }
            set { m_Tooltip = value; }
        }
            
        public Type Type
        {
            get { return m_Type; }
        }
        
        public object CreateInstance()
        {
            // Needs a public parameterless constructor on the type; otherwise Activator throws. A
            // null type throws as well.
            return Activator.CreateInstance(m_Type);
        }

        public bool IsEnabled
        {
            get { return m_IsEnabled; }
            set { m_IsEnabled = value; }
        }

        /// <summary>
        /// Whether the item's type is the given type, derives from it or implements it.
        /// </summary>
        public bool IsTypeOf(Type type)
        {
            return type.IsAssignableFrom(m_Type);
        }
    }

    /// <summary>
    /// Allowed only on assemblies.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public class ToolboxAssembly : Attribute
    {
        public ToolboxAssembly()
        {
        }

        public virtual void AddToolboxItems(IToolBoxPad toolbox)
        {

        }
    }
}
