/*
 * Compiles a PortalLayoutFrameHtmlPage model into an IFRAME element that shows the page at the
 * model's URL, and registers that compiler with the factory through its builder under the same
 * type name.
 */
using PortalBuilder.Base.Factory;
using PortalBuilder.Model;

namespace PortalBuilder.ASP
{
    public class AspFrameHtmlPageCompiler:LayoutFrameCompiler
    {
        public AspFrameHtmlPageCompiler()
        {
          
            
        }

        ~AspFrameHtmlPageCompiler()
        {

        }

        public override string ASPXTag
        {
            get { return "IFRAME"; }
        }

        public override string ModelType
        {
            // Using the class name keeps this key the same as the builder's key for the model
            // type.
            get { return typeof(PortalLayoutFrameHtmlPage).Name; }
        }

        public override void WriteAttributes(ASPXWriter writer)
        {
            // Layout frame attributes come first; the model must implement
            // IPortalLayoutFrameHtmlPage.
            base.WriteAttributes(writer);
            IPortalLayoutFrameHtmlPage  frameHtml = m_IBaseModel as 
                 IPortalLayoutFrameHtmlPage;

            writer.WriteAttribute("src", frameHtml.URL);
            // The frame never scrolls and has no border.
            writer.WriteAttribute("scrolling", "no");
            writer.WriteAttribute("frameborder", "0");
        }
    }


    public class AspFrameHtmlPageCompilerBuilder : ASPXModelCompailerBuider
    {
        public AspFrameHtmlPageCompilerBuilder()
        {
        }

        protected override string ModelType
        {
            get { return typeof(PortalLayoutFrameHtmlPage).Name; }
        }

        protected override ASPXModelCompailer Build()
        {
            return new AspFrameHtmlPageCompiler();
        }

        protected override ASPXModelCompailer Build(object[] constructorValues)
        {
            return new AspFrameHtmlPageCompiler();
        }
    }
}
