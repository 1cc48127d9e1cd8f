/*
 * Compiles a CButton model into an aspmodel:AspButton tag that carries the action control
 * attributes plus the button's font and text, and registers that compiler for the "CButton" type
 * through its builder.
 */
namespace PortalBuilder.ASP
{
    public class PortalButonComailer : ActionControlCompailer
    {
        public PortalButonComailer()
        {

        }

        public override string ASPXTag
        {
            get { return "aspmodel:AspButton"; }
        }

        public override string ModelType
        {
            get { return "CButton"; }
        }

     
        public override void WriteAttributes(ASPXWriter writer)
        {
            PortalBuilder.Model.CButton button = m_IBaseModel as PortalBuilder.Model.CButton;
          
            // Base attributes are written before the font and text ones; m_IBaseModel must be a
            // CButton.
            base.WriteAttributes(writer);

            this.WriteFontAttributes(writer, button);
            this.WriteTextAttributes(writer, button);


        }
    }

    public class PortalButonComailerBuilder : ASPXModelCompailerBuider
    {
        public PortalButonComailerBuilder()
        {

        }

        protected override string ModelType
        {
            get { return "CButton"; }
        }

        protected override ASPXModelCompailer Build()
        {
            return new PortalButonComailer();
        }

        protected override ASPXModelCompailer Build(object[] constructorValues)
        {
            // Constructor values are ignored.
            return Build();
        }
    }
}
