/*
 * Creates HTMLPreviewPage wrappers for models of type "PortalPreviewPage". Only the overload that
 * takes constructor values is usable; the first value must be a PortalPreviewPage.
 */
using System;
using PortalBuilder.Base;
using PortalBuilder.Model;
using PortalBuilder.IDE;
using System.Windows.Forms;

namespace PageDesigner
{
    public class HTMLPreviewPageBuilder : HTMLControlBuilder
    {
        public HTMLPreviewPageBuilder()
        { }

        protected override string ModelType
        {
            get {return "PortalPreviewPage";}
        }

        protected override HTMLControl Build()
        {
			// This throws a plain Exception, whereas the other builders throw
			// NotSupportedException.
			throw new Exception("The method or operation is not implemented.");
        
        }

        protected override HTMLControl Build(object[] constructorValues)
        {
            if (constructorValues == null || constructorValues.Length <= 0) throw new InvalidOperationException();
            // The cast requires the concrete PortalPreviewPage type, although HTMLPreviewPage
            // itself accepts any IPortalPreviewPage.
            PortalPreviewPage bt = constructorValues[0] as PortalPreviewPage;
            if (bt == null) throw new InvalidCastException();
            return new HTMLPreviewPage(bt);
        }
    }
}
