/*
 * Creates HTMLCheckBox wrappers for models of type "CCheckBox". The first constructor value must
 * be that model; a missing or wrong-type value throws.
 */
using System;
using PortalBuilder.Model;

namespace PageDesigner
{
    public class HTMLCheckBoxBuilder : HTMLControlBuilder
    {
        protected override string ModelType
        {
            get { return "CCheckBox"; }
        }

        protected override HTMLControl Build()
        {
            throw new NotSupportedException();
        }

        protected override HTMLControl Build(object[] constructorValues)
        {
            if (constructorValues == null || constructorValues.Length <= 0) throw new InvalidOperationException();
            CCheckBox bt = constructorValues[0] as CCheckBox;
            if (bt == null) throw new InvalidCastException();
            return new HTMLCheckBox(bt);
        }
    }
}
