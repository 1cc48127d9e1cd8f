/*
 * Creates the designer wrapper HTMLDynamicFilter for a DynamicFilter model, keyed by the model's
 * simple type name.
 */
using PortalBuilder.Model;
using System;

namespace PageDesigner
{
    public class HTMLDynamicFilterBuilder : HTMLControlBuilder
    {
        protected override string ModelType
        {
            get { return typeof(DynamicFilter).Name; }
        }

        protected override HTMLControl Build(object[] constructorValues)
        {
            // A null or empty argument array raises InvalidOperationException; only the first
            // element is used and any others are ignored.
            if (constructorValues == null || constructorValues.Length <= 0)
                throw new InvalidOperationException();

            DynamicFilter ctrl = constructorValues[0] as DynamicFilter;

            if (ctrl == null)
                throw new InvalidCastException();

            return new HTMLDynamicFilter(ctrl);
        }
    }
}
