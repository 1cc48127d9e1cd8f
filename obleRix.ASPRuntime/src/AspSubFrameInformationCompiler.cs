/*
 * Writes a sub-frame model as an aspmodel:AspSubFrameInformation server-control tag. Compaile
 * stores the model, then writes the begin tag, the attributes, an inline style built from the
 * model's position, size, font and color, and finally the end tag. The builder lets the factory
 * create this compiler for PortalLayoutSubFrameInfo models, which is how the frame compiler
 * reaches it for each sub-frame.
 */
using System;
using System.Web.UI;
using PortalBuilder.Model;
using PortalBuilder.Proxy;
using PortalBuilder.Base.Factory;

namespace PortalBuilder.ASP
{
    public class AspSubFrameInformationCompiler : ASPXModelCompailer
    {
        public AspSubFrameInformationCompiler()
        {
        }
        public override string ASPXTag
        {

            get { return "aspmodel:AspSubFrameInformation"; }
        }
        public override string ModelType
        {
            get { return typeof(PortalLayoutSubFrameInfo).Name; }
        }
        public override void Compaile(ASPXWriter writer, IBaseModel model)
        {
            // Must be assigned first, because WriteAttributes reads m_IBaseModel rather than the
            // parameter.
            this.m_IBaseModel = model;
            this.WriteBeginTag(writer);
            this.WriteAttributes(writer);
            // The quote opened here is closed at the " \"" write below; every WriteStyleAttribute
            // call in between lands inside this style value.
            writer.Write(" style=\"");
            this.WriteStyleAttributes(writer, model as IPortalLayoutSubFrameInfo);
            writer.Write(" \"");
            this.WriteEndTag(writer);
        }

        public override void WriteAttributes(ASPXWriter writer)
        {
            // Spaces are replaced so the name can serve as a control ID, e.g. "Top Info" becomes
            // "Top_Info"; ModelName keeps the original text.
            writer.WriteAttribute("ID", m_IBaseModel.ModelName.Replace(" ", "_"));
            writer.WriteAttribute("runat", "server");
            writer.WriteAttribute("ModelName", m_IBaseModel.ModelName);
            // The enum name is written out, and AspSubFrameInformation reads it back into its
            // InfoType property when the page is parsed.
            writer.WriteAttribute("InfoType", (m_IBaseModel as IPortalLayoutSubFrameInfo).InfoType.ToString());
        }

        protected virtual void WriteStyleAttributes(ASPXWriter writer, IPortalLayoutSubFrameInfo layoutFrame)
        {
            writer.WriteStyleAttribute("left", string.Format("{0}px", layoutFrame.FramePosition.X));
            writer.WriteStyleAttribute("top", string.Format("{0}px", layoutFrame.FramePosition.Y));
            writer.WriteStyleAttribute("width", string.Format("{0}px", layoutFrame.FrameSize.Width));
            writer.WriteStyleAttribute("height", string.Format("{0}px", layoutFrame.FrameSize.Height));
            writer.WriteStyleAttribute("position", "absolute");
            writer.WriteStyleAttribute("font-family", layoutFrame.InfoFont.FontFamily.Name);
            if (layoutFrame.InfoFont.Bold) writer.WriteStyleAttribute("font-weight", "bold");
            // The point size is truncated to an integer, so a 10.5pt font is written as "10pt".
            writer.WriteStyleAttribute("font-size", System.Web.UI.WebControls.Unit.Point((int)layoutFrame.InfoFont.SizeInPoints).ToString());
            System.Web.UI.WebControls.WebColorConverter colorConvert = new System.Web.UI.WebControls.WebColorConverter();
            // WebColorConverter produces a named color where one exists, otherwise a #RRGGBB
            // value.
            writer.WriteStyleAttribute("color", colorConvert.ConvertToString(layoutFrame.ForeColor));
            writer.WriteStyleAttribute("font-style", layoutFrame.InfoFont.Italic ? "Italic" : "normal");
            writer.WriteStyleAttribute("text-decoration", layoutFrame.InfoFont.Underline ? "Underline" : "none");
        }
    }


    public class AspSubFrameInformationCompilerBuider : ASPXModelCompailerBuider
    {
        public AspSubFrameInformationCompilerBuider() { }
        protected override string ModelType
        {
            get { return typeof(PortalLayoutSubFrameInfo).Name; }
        }

        protected override ASPXModelCompailer Build()
        {
            return new AspSubFrameInformationCompiler();
        }

        protected override ASPXModelCompailer Build(object[] constructorValues)
        {
            return new AspSubFrameInformationCompiler();
        }
    }

}
