/*
 * Creates the designer wrapper for bound edit-field models: ModelType gives the model class's
 * short name, and Build wraps the first constructor value in an HTMLBindEditField, throwing
 * InvalidOperationException for a null or empty array and InvalidCastException when that value
 * isn't a CBindEditFiled.
 */
using System;

namespace PageDesigner
{
    public class HTMLBindEditFieldBuilder : HTMLControlBuilder
    {
        protected override string ModelType
        {
            get
            {
                return typeof(PortalBuilder.Model.CBindEditFiled).Name;
            }
        }

        protected override HTMLControl Build(object[] constructorValues)
        {
            if (constructorValues == null || constructorValues.Length == 0)
                throw new InvalidOperationException();

            PortalBuilder.Model.CBindEditFiled editField = constructorValues[0] as PortalBuilder.Model.CBindEditFiled;

            if (editField == null)
                throw new InvalidCastException();

            return new HTMLBindEditField(editField);

        }

    }
}
