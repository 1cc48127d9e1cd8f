/*
 * Creates the designer wrapper for selected-list models: ModelType names CSelectedList as a
 * literal string, and Build wraps the first constructor value, throwing InvalidOperationException
 * for a null or empty array and InvalidCastException when that value isn't a CSelectedList.
 */
using System;

namespace PageDesigner
{
    public class HTMLSelectedListBuilder : HTMLControlBuilder
    {
        protected override string ModelType
        {
            get
            {
                return "CSelectedList";
            }
        }

        protected override HTMLControl Build(object[] constructorValues)
        {
            if (constructorValues == null || constructorValues.Length == 0)
                throw new InvalidOperationException();

            PortalBuilder.Model.CSelectedList selectedList = constructorValues[0] as PortalBuilder.Model.CSelectedList;

            if (selectedList == null)
                throw new InvalidCastException();

            return new HTMLSelectedList(selectedList);

        }

    }
}
