/*
 * Builder of the designer control of a data group filter (DGFilter), and the type descriptor that
 * shows in the property grid only the HTMLDGFilter properties the DGFilter model also has.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using PortalBuilder.Model;

namespace PageDesigner
{
    /// <summary>
    /// Matches models by the literal type name "DGFilter" and wraps each in an HTMLDGFilter.
    /// </summary>
    public class HTMLDGFilterBuilder : HTMLControlBuilder
    {
        protected override string ModelType
        {
            get { return "DGFilter"; }
        }

        /// <summary>
        /// Needs the model as the first constructor value: none gives InvalidOperationException,
        /// and a value that is not a DGFilter gives InvalidCastException; extra values are ignored.
        /// </summary>
        protected override HTMLControl Build(object[] constructorValues)
        {
            if (constructorValues == null || constructorValues.Length <= 0)
                throw new InvalidOperationException();
            DGFilter filter = constructorValues[0] as DGFilter;
            if (filter == null)
                throw new InvalidCastException();
            return new HTMLDGFilter(filter);
        }
    }

    public class HTMLDGFilterTypeDescriptorProvider : TypeDescriptionProvider
    {
        /// <summary>
        /// Chains to whatever provider HTMLControl has when this provider is created, so the base
        /// descriptors still come from it.
        /// </summary>
        public HTMLDGFilterTypeDescriptorProvider()
            : base(TypeDescriptor.GetProvider(typeof(HTMLControl)))
        {
        }

        public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance)
        {
            // Each call builds a new filtering descriptor around the parent's descriptor.
            return new HTMLDGFilterTypeDescriptor(base.GetTypeDescriptor(objectType, instance));
        }
    }

    public class HTMLDGFilterTypeDescriptor : CustomTypeDescriptor
    {
        protected List<string> m_ShowProperties = new List<string>();

        public HTMLDGFilterTypeDescriptor(ICustomTypeDescriptor parent)
            : base(parent)
        {
            // The allowed names are read from the DGFilter model type once, when the descriptor is
            // created.
            foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(typeof(DGFilter)))
                m_ShowProperties.Add(property.Name);
        }

        public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            PropertyDescriptorCollection shown = new PropertyDescriptorCollection(null);
            // Properties are kept by name only, after the parent has applied the attribute filter;
            // a wrapper property whose name DGFilter lacks is dropped.
            foreach (PropertyDescriptor property in base.GetProperties(attributes))
                if (m_ShowProperties.Contains(property.Name))
                    shown.Add(property);
            return shown;
        }
    }
}
