/*
 * Emits ASPX markup for validator models. Each compiler writes a tag naming a validator control,
 * plus attributes taken from the model in m_IBaseModel. A builder keyed by the model type name
 * creates the compiler. The tags match the AspBaseValidator and AspMandatoryValidator controls, so
 * attributes written here become their properties when the page is parsed.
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
    public class AspBaseValidatorCompiler : PrortalControlCompailer
    {
        public AspBaseValidatorCompiler() : base()
        {
        }

        public override void WriteAttributes(ASPXWriter writer)
        {
           
            IBaseValidator model = m_IBaseModel as IBaseValidator;


            // Base attributes come first, then the font, text and border attributes drawn from the
            // validator model.
            base.WriteAttributes(writer);

            WriteFontAttributes(writer, model);
            WriteTextAttributes(writer, model);
            WriteBoredrAttributes(writer, model);
        }

        public override string ASPXTag
        {
            get { return "aspmodel:AspBaseValidator"; }
        }

        public override string ModelType
        {
            get { return typeof(CBaseValidator).Name; }
        }
    }

    public class AspMandatoryValidatorCompiler : AspBaseValidatorCompiler
    {
        public AspMandatoryValidatorCompiler() : base()
        {
        }
        public override void WriteAttributes(ASPXWriter writer)
        {
            base.WriteAttributes(writer);
            IMandatoryFileldValidator model = m_IBaseModel as IMandatoryFileldValidator;
            // ControlID is written after every attribute of the base compiler; the runtime
            // validator uses it to find the control it checks.
            writer.WriteAttribute("ControlID", model.ControlID);
        }

        public override string ASPXTag
        {
            get { return "aspmodel:AspMandatoryValidator"; }
        }

        public override string ModelType
        {
            get { return typeof(CMandatoryFileldValidator).Name; }
        }
    }

    public class AspMandatoryValidatorCompilerBuilder : ASPXModelCompailerBuider
    {
        public AspMandatoryValidatorCompilerBuilder() : base()
        {
        }

        protected override string ModelType
        {
            get { return typeof(CMandatoryFileldValidator).Name; }
        }


        protected override ASPXModelCompailer Build()
        {
            return new AspMandatoryValidatorCompiler();
        }

        /// <summary>
        /// The constructor values are not used; both overloads return a fresh compiler.
        /// </summary>
        protected override ASPXModelCompailer Build(object[] constructorValues)
        {
            return new AspMandatoryValidatorCompiler();
        }
    }
}
