 
/*
 * Turns a CLabel model into ASPLabelControl markup by writing the base, font, text and border
 * attributes. The compiler is paired with a builder keyed on the same CLabel type name.
 */
using System.Web.UI;
using System.Web.Hosting; 
 
 
 
using PortalBuilder.Base;
using PortalBuilder.DatabaseProvider;
using PortalBuilder.Proxy;
using PortalBuilder.Model;

namespace PortalBuilder.ASP
{
    public class PortalLabelCompailer : PrortalControlCompailer
    {
        public PortalLabelCompailer()
            : base()
        { }

        public override void WriteAttributes(ASPXWriter writer)
        {
            // The model is read before the base call so that the font, text and border writers
            // receive it. For any other model type the cast yields null, and they receive null.
            CLabel   model = m_IBaseModel as  CLabel;
            base.WriteAttributes(writer);
            WriteFontAttributes(writer,   model);
            WriteTextAttributes(writer,   model);
            WriteBoredrAttributes(writer, model);
           
        }
        public override string ASPXTag
        {
            get {
                return "aspmodel:ASPLabelControl";

            }
        }
        public override string ModelType
        {
            get { return "CLabel"; }
        } 
    }
    public class LabelCompailerBuilder : ASPXModelCompailerBuider
    {
        public LabelCompailerBuilder()
            : base()
        { }

        protected override string ModelType
        {
            get { return "CLabel"; }
        }

        protected override ASPXModelCompailer Build()
        {
            return new PortalLabelCompailer();
        }

        /// <summary>
        /// Ignores constructor values and returns a fresh compiler from Build().
        /// </summary>
        protected override ASPXModelCompailer Build(object[] constructorValues)
        {

            return Build();
        }
    }

}
