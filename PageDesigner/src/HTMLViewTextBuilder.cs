/*
 * Builder keyed by the CViewText type name; Build accepts any IViewText as the first constructor
 * value and wraps it in an HTMLViewText.
 */
using PortalBuilder.Model;
using System;

namespace PageDesigner
{
    public class HTMLViewTextBuilder : HTMLControlBuilder
    {
        protected override string ModelType
        {
            get { return typeof(CViewText).Name; }
        }

        protected override HTMLControl Build(object[] constructorValues)
        {
            if (constructorValues == null || constructorValues.Length <= 0)
                throw new InvalidOperationException();

            // The cast targets the interface, so an IViewText implementation other than CViewText
            // also passes.
            IViewText ctrl = constructorValues[0] as IViewText;

            if (ctrl == null)
                throw new InvalidCastException();

            return new HTMLViewText(ctrl);
        }
    }
}
