/*
 * Builder keyed by the PortalSelectPage model name that wraps the first constructor value in an
 * HTMLSelectPage.
 */
using PortalBuilder.Model;
using System;

namespace PageDesigner
{
    public class HTMLSelectPageBuilder : HTMLControlBuilder
    {
        public HTMLSelectPageBuilder() { }

        protected override string ModelType
        {
            get { return "PortalSelectPage"; }
        }

        protected override HTMLControl Build(object[] constructorValues)
        {
            // Index 0 is read only after this check. Null or empty input raises
            // InvalidOperationException, and a value that is not a PortalSelectPage raises
            // InvalidCastException.
            if (constructorValues == null || constructorValues.Length <= 0)
                throw new InvalidOperationException();

            PortalSelectPage page = constructorValues[0] as PortalSelectPage;

            if (page == null)
                throw new InvalidCastException();

            return new HTMLSelectPage(page);
        }
    }
}
