/*
 * Builder registered under the model name PortalInsertPage; Build turns the first constructor
 * value into an HTMLInsertPage.
 */
using PortalBuilder.Model;
using System;

namespace PageDesigner
{
    public class HTMLInsertPageBuilder : HTMLControlBuilder
    {
        public HTMLInsertPageBuilder(){}

        protected override string ModelType
        {
            get { return "PortalInsertPage"; }
        }

        protected override HTMLControl Build(object[] constructorValues)
        {
            // A null or empty array is rejected with InvalidOperationException before the cast is
            // attempted, so index 0 is always valid below.
            if (constructorValues == null || constructorValues.Length <= 0)
                throw new InvalidOperationException();

            PortalInsertPage page = constructorValues[0] as PortalInsertPage;

            if (page == null)
                throw new InvalidCastException();

            return new HTMLInsertPage(page);
        }
    }
}
