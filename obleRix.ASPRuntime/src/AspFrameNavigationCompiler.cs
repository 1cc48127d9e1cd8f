/*
 * Emits the ASPX tag for a menu layout frame. The compiler adds the frame's orientation to the
 * attributes of the layout frame compiler and a z-index to its style. The builder creates this
 * compiler for the PortalLayoutFrameMenu model type, and the tag names the AspFrameNavigation
 * control.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using PortalBuilder.Model;

namespace PortalBuilder.ASP
{
    public class AspFrameNavigationCompiler : LayoutFrameCompiler
    {

        public AspFrameNavigationCompiler() : base()
        {
        }

        ~AspFrameNavigationCompiler()
        {
        }

        public override string ASPXTag
        {
            get
            {
                return "aspmodel:AspFrameNavigation";
            }
        }

        public override string ModelType
        {
            get
            {
                return typeof(PortalLayoutFrameMenu).Name;
            }
        }

        public override void WriteAttributes(ASPXWriter writer)
        {
            base.WriteAttributes(writer);
            // The enum name is written, e.g. Horizontal, which the page parser converts back into
            // AspFrameNavigation.Orientation.
            writer.WriteAttribute("Orientation", (m_IBaseModel as IPortalLayoutFrameMenu).Orientation.ToString());
        }

        public override void WriteStyleAttributes(ASPXWriter writer, IPortalLayoutFrame layoutFrame)
        {
            base.WriteStyleAttributes(writer, layoutFrame);
            // Added after the base style attributes so the menu frame is drawn above elements with
            // a lower stacking order.
            writer.WriteStyleAttribute("z-index", "100");
        }
    }

    public class AspFrameNavigationCompilerBuider : ASPXModelCompailerBuider
    {

        public AspFrameNavigationCompilerBuider()
            : base()
        {
        }

        protected override string ModelType
        {
            get { return typeof(PortalLayoutFrameMenu).Name; }
        }

        protected override ASPXModelCompailer Build()
        {
            return new AspFrameNavigationCompiler();
        }

        /// <summary>
        /// Constructor values are ignored; a fresh compiler is returned each time.
        /// </summary>
        protected override ASPXModelCompailer Build(object[] constructorValues)
        {
            return new AspFrameNavigationCompiler();
        }
    }
}
