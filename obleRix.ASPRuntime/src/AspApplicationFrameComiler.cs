/*
 * Compiles a PortalLayoutFrameApplication model into an IFRAME tag in generated ASPX, and supplies
 * the builder that creates that compiler. The compiler reuses LayoutFrameCompiler for the ID,
 * runat and ModelName attributes and the position and size style, then adds fixed iframe
 * attributes that load _app_page.aspx without border or margins.
 */
using PortalBuilder.Model;

namespace PortalBuilder.ASP
{
    public class AspApplicationFrameComiler:LayoutFrameCompiler
    {
        public AspApplicationFrameComiler()
            : base()
        {
            
        }
        
        ~AspApplicationFrameComiler()
        {

        }
        public override string ASPXTag
        {
            get 
            {
                return "IFRAME";
            }
        }

        /// <summary>
        /// Reports the model's class name; the builder below returns the same string.
        /// </summary>
        public override string ModelType
        {
            get
            {
                return typeof(PortalLayoutFrameApplication).Name;
            }
        }

        /// <summary>
        /// The base attributes are written first, so ID, runat and ModelName come before the frame
        /// attributes. The fixed name "_application" lets links and forms target this frame.
        /// </summary>
        public override void WriteAttributes(ASPXWriter writer)
        {
         	 base.WriteAttributes(writer);
             writer.WriteAttribute("src", "_app_page.aspx");
             writer.WriteAttribute("name", "_application");
             writer.WriteAttribute("scrolling", "auto");
             writer.WriteAttribute("frameborder", "0");
             writer.WriteAttribute("marginwidth", "0px");
             writer.WriteAttribute("marginheight", "0px");
        }
    }

    public class AspApplicationFrameComilerBuider : ASPXModelCompailerBuider
    {
        public AspApplicationFrameComilerBuider()
            : base()
        {
            
        }
        protected override string ModelType
        {
            get 
            {
                return typeof(PortalLayoutFrameApplication).Name;
            }
        }

        protected override ASPXModelCompailer Build()
        {
            return new AspApplicationFrameComiler();
        }

        /// <summary>
        /// Constructor values are ignored; each call returns a fresh compiler with default
        /// settings.
        /// </summary>
        protected override ASPXModelCompailer Build(object[] constructorValues)
        {
            return Build();
        }
    }
}
