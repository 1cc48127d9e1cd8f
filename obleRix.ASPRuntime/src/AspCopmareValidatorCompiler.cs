
/*
 * Turns a compare-validator model into attributes of an ASPX tag. The compiler writes the base
 * validator attributes first, then reads the model held by the base class as an ICompareValidator
 * and adds ControlID, CompareControlID, CompareValue and Operator. The builder below reports the
 * same model type name, CCompareValidator, and creates this compiler for it, so both names must
 * stay in step.
 */
using System.Web.UI;


namespace PortalBuilder.ASP
{
    public class AspCopmareValidatorCompiler : AspBaseValidatorCompiler
    {
        public AspCopmareValidatorCompiler()
            : base()
        { }

        public override void WriteAttributes(ASPXWriter writer)
        {
            // Base attributes are written before the compare-specific ones, so they come first in
            // the emitted tag.
            base.WriteAttributes(writer);

            PortalBuilder.Model.ICompareValidator m_ICompareValidator = m_IBaseModel as PortalBuilder.Model.ICompareValidator;

            ((HtmlTextWriter)writer).WriteAttribute("ControlID", m_ICompareValidator.ControlID);
            ((HtmlTextWriter)writer).WriteAttribute("CompareControlID", m_ICompareValidator.CompareControlID);
            ((HtmlTextWriter)writer).WriteAttribute("CompareValue", m_ICompareValidator.CompareValue);
            ((HtmlTextWriter)writer).WriteAttribute("Operator", m_ICompareValidator.Operator);

        }

        public override string ASPXTag
        {
            get
            {
                return "aspmodel:AspCompareValidator";
            }
        }

        public override string ModelType
        {
            get
            {
                return typeof(PortalBuilder.Model.CCompareValidator).Name;
            }
        }
    }

    public class AspCompareValidatorCompilerBuilder : ASPXModelCompailerBuider
    {

        public AspCompareValidatorCompilerBuilder()
            : base()
        { }

        protected override string ModelType
        {
            get
            {
                // Must match the compiler's ModelType so the builder and the compiler it creates
                // refer to the same model.
                return typeof(PortalBuilder.Model.CCompareValidator).Name;
            }
        }

        protected override ASPXModelCompailer Build()
        {
            return new AspCopmareValidatorCompiler();
        }

        protected override ASPXModelCompailer Build(object[] constructorValues)
        {
            return new AspCopmareValidatorCompiler();
        }

    }

}
