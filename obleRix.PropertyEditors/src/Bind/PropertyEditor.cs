/*
 * Edits one property of an object from a drop-down host (a TextBoxDropDown of a property tab)
 * with the UITypeEditor that the property names, as the property grid would: the host serves as
 * the editor service, the value picked is written to the property and shown in the host's text.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using PortalBuilder.IDEControls;

namespace PortalBuilder.PropertyEditors.Bind
{
    public class PropertyEditor : ITypeDescriptorContext
    {
        private IDropDownControlHost m_Host = null;
        private object m_Instance = null;
        private PropertyDescriptor m_Property = null;

        public PropertyEditor(IDropDownControlHost host, object instance, string propertyName)
        {
            m_Host = host;
            m_Instance = instance;
            m_Property = TypeDescriptor.GetProperties(instance).Find(propertyName, true);
            UITypeEditor editor = m_Property == null ? null : m_Property.GetEditor(typeof(UITypeEditor)) as UITypeEditor;
            if (editor == null)
                return;
            object value = editor.EditValue(this, this, m_Property.GetValue(instance));
            m_Property.SetValue(instance, value);
            if (host is Control)
                (host as Control).Text = value == null ? string.Empty : value.ToString();
        }

        #region ITypeDescriptorContext Members

        public IContainer Container
        {
            get { return null; }
        }

        public object Instance
        {
            get { return m_Instance; }
        }

        public PropertyDescriptor PropertyDescriptor
        {
            get { return m_Property; }
        }

        public void OnComponentChanged()
        {
        }

        public bool OnComponentChanging()
        {
            return true;
        }

        public object GetService(Type serviceType)
        {
            if (serviceType == typeof(IWindowsFormsEditorService) || serviceType == typeof(IDropDownControlHost))
                return m_Host;
            return null;
        }

        #endregion
    }
}
