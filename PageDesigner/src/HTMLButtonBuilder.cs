/*
 * Creates HTMLButton wrappers for models of type "CButton". Only the overload that takes
 * constructor arguments works, and its first argument must be the CButton model.
 */
using System;
using PortalBuilder.Model;
using System.Windows.Forms;
using PortalBuilder.IDE;

namespace PageDesigner
{
    public class HTMLButtonBuilder : HTMLControlBuilder
    {
        public HTMLButtonBuilder()
        {
        }

        protected override string ModelType
        {
            get { return "CButton"; }
        }

        protected override HTMLControl Build()
        {
            throw new NotSupportedException();
        }

        protected override HTMLControl Build(object[] constructorValues)
        {
            // A null or empty argument array throws InvalidOperationException. A first item that
            // is not a CButton makes `as` return null, which throws InvalidCastException.
            if (constructorValues == null || constructorValues.Length <= 0) throw new InvalidOperationException();
            CButton bt = constructorValues[0] as CButton;
            if (bt == null) throw new InvalidCastException();
            return new HTMLButton(bt);
        }
    }
}
