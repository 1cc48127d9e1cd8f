/*
 * Creates HTMLButtonConfirm wrappers for CButtonConfrim models. The parameterless Build always
 * throws, so callers must pass the model as the first constructor value.
 */
using System;
using PortalBuilder.Model;
using System.Windows.Forms;
using PortalBuilder.IDE;
using PortalBuilder.Base;

namespace PageDesigner
{
    public class HTMLButtonConfirmBuilder : HTMLControlBuilder
    {
        public HTMLButtonConfirmBuilder()
        {
        }

        protected override string ModelType
        {
            // The key comes from typeof(...).Name rather than a literal, so it follows the class
            // name exactly, including its spelling.
            get {return typeof(PortalBuilder.Model.CButtonConfrim).Name; }
        }

        protected override HTMLControl Build()
        {
            throw new NotSupportedException();
        }

        protected override HTMLControl Build(object[] constructorValues)
        {
            if (constructorValues == null || constructorValues.Length <= 0) throw new InvalidOperationException();
            CButtonConfrim bt = constructorValues[0] as CButtonConfrim;
            if (bt == null) throw new InvalidCastException();
            return new HTMLButtonConfirm(bt);
        }
    }
}
