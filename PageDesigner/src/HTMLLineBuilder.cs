/*
 * Builder for the CLine model name that wraps the first constructor value in an HTMLLine.
 */
using PortalBuilder.Model;
using System;

namespace PageDesigner
{
    public class HTMLLineBuilder : HTMLControlBuilder
    {
        protected override string ModelType
        {
            get { return "CLine"; }
        }

        protected override HTMLControl Build(object[] constructorValues)
        {
            // Null or empty input raises InvalidOperationException; a first value that is not a
            // CLine raises InvalidCastException below.
            if (constructorValues == null || constructorValues.Length <= 0)
                throw new InvalidOperationException();

            CLine ctrl = constructorValues[0] as CLine;

            if (ctrl == null)
                throw new InvalidCastException();

            return new HTMLLine(ctrl);
        }
    }
}
