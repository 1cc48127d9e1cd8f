/*
 * Generates the ASPX markup for a layout frame-information model, with each of its sub-frames
 * nested inside the frame's tag. WriteEndTag finishes the opening tag with '>' and then calls
 * CopmileSubFrames. CopmileSubFrames asks the compiler factory for a compiler matching each
 * sub-frame's Type string, and that compiler writes the child markup before the closing tag is
 * emitted. The builder class lets the factory create this compiler for
 * PortalLayoutFrameInformation models.
 */
using System;
using PortalBuilder.Model;
using System.Web.UI;
using PortalBuilder.Base.Factory;


namespace PortalBuilder.ASP
{
    public class AspFrameInformationCompiler : LayoutFrameCompiler
    {

        public AspFrameInformationCompiler()
        {
        }
        ~AspFrameInformationCompiler()
        {
        }

        public override string ASPXTag
        {
            get { return "aspmodel:AspFrameInformation"; }
        }



        public override string ModelType
        {
            get { return typeof(PortalLayoutFrameInformation).Name; }
        }


        public override void WriteEndTag(ASPXWriter writer)
        {
            writer.Write('>');
            writer.WriteLine("");
            this.CopmileSubFrames(writer);
            writer.WriteLine("");
            writer.WriteEndTag(ASPXTag);
        }

        private void CopmileSubFrames(ASPXWriter writer)
        {
            // The stored model must implement IPortalLayoutFrameInformation; when SubFrames is
            // null, no child markup is written.
            IPortalLayoutFrameInformation layoutFrameInfo = m_IBaseModel as IPortalLayoutFrameInformation;
            if (layoutFrameInfo.SubFrames != null)
            {
                foreach (IPortalLayoutSubFrameInfo subFrame in layoutFrameInfo.SubFrames)
                {
                    // The factory is keyed by the sub-frame's Type string, so each sub-frame gets
                    // the compiler registered for its own model type.
                    ASPXModelCompailer compailer = oXFactory<ASPXModelCompailer, ASPXModelCompailerBuider>.Factory.Create(subFrame.Type);
                    compailer.Compaile(writer, subFrame);
                }
            }
        }

    }

    public class AspFrameInformationCompilerBuider : ASPXModelCompailerBuider
    {
        public AspFrameInformationCompilerBuider() { }

        protected override string ModelType
        {
            get { return typeof(PortalLayoutFrameInformation).Name; }
        }

        protected override ASPXModelCompailer Build()
        {
            return new AspFrameInformationCompiler();
        }

        protected override ASPXModelCompailer Build(object[] constructorValues)
        {
            return new AspFrameInformationCompiler();
        }

    }


}
