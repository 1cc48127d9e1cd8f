/*
 * Builder keyed by the CLinkControl model name; Build wraps the first constructor value in an
 * HTMLLinkControl.
 */
using PortalBuilder.Model;
using System;

namespace PageDesigner
{
    using static PortalBuilder.IDE.cydeNex;
    public class HTMLLinkControlBuilder : HTMLControlBuilder
    {
        protected override string ModelType
        {
            get { return "CLinkControl"; }
        }

        protected override HTMLControl Build(object[] constructorValues)
        {
            if (constructorValues == null || constructorValues.Length <= 0)
                throw new InvalidOperationException();

            CLinkControl lControl = constructorValues[0] as CLinkControl;

            // Reached when the first value is null or not a CLinkControl; extra values in the
            // array are ignored.
            if (lControl == null)
                throw new InvalidCastException();

            return new HTMLLinkControl(lControl);
        }
    }
}
