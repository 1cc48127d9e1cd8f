/*
 * Maps the CEditField model type name to a builder that wraps the first constructor value in an
 * HTMLEditField.
 */
using PortalBuilder.Model;
using System;

namespace PageDesigner
{
    public class HTMLEditFieldBuilder : HTMLControlBuilder
    {
        protected override string ModelType
        {
            get { return "CEditField"; }
        }

        protected override HTMLControl Build(object[] constructorValues)
        {
            if (constructorValues == null || constructorValues.Length <= 0)
                throw new InvalidOperationException();

            CEditField ctrl = constructorValues[0] as CEditField;

            // A first value that is null or of any other type raises InvalidCastException.
            if (ctrl == null)
                throw new InvalidCastException();

            return new HTMLEditField(ctrl);
        }
    }
}
