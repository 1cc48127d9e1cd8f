/*
 * Limits the properties reported for an object to those whose names also appear on
 * NavigationModel. It wraps a parent descriptor and keeps the parent's other behavior.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using PortalBuilder.Model;

namespace obleRix.NavigationDesigner
{
    public class NavigationTreeTypeDescriptor : CustomTypeDescriptor
    {
        List<string> m_ShowProperties = new List<string>();
        /// <summary>
        /// The allowed names come from NavigationModel's properties, not from the wrapped object's
        /// own type.
        /// </summary>
        public NavigationTreeTypeDescriptor(ICustomTypeDescriptor parent) : base(parent)
        {
            var properties = TypeDescriptor.GetProperties(typeof(NavigationModel));
            foreach (PropertyDescriptor property in properties)
                m_ShowProperties.Add(property.Name);
        }

        public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            var pdc = base.GetProperties(attributes);
            var ret = new PropertyDescriptorCollection(null);
            foreach (PropertyDescriptor pd in pdc)
                if (m_ShowProperties.Contains(pd.Name)) ret.Add(pd);
            return ret;
        }
    }
}
