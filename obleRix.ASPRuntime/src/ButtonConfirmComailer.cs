/*
 * Turns a CButtonConfrim model into AspButtonConfirm markup and supplies a builder keyed on the
 * same type name. Only base, font and text attributes are written. The confirmation message is not
 * emitted as markup; the button reads it from the stored model when the callback runs.
 */
using System.Web;
using System.Web.Hosting;
using System.Web.UI;


using PortalBuilder.Base;
using PortalBuilder.DatabaseProvider ;
using PortalBuilder.Proxy;
using PortalBuilder.Model;
namespace PortalBuilder.ASP
{
    public class AspButtonConfirmComailer : ActionControlCompailer
    {
        public AspButtonConfirmComailer ()
            :base()
        { }

        public   override string ASPXTag
        {
            get {
                return "aspmodel:AspButtonConfirm";

            }
        }
        public override string ModelType
        {
            get { return "CButtonConfrim"; }
        }
        public override void WriteAttributes(ASPXWriter writer)
        {
            // The cast yields null for any other model type, and the font and text writers then
            // receive null.
            CButtonConfrim model = m_IBaseModel as     CButtonConfrim;

            base.WriteAttributes(writer);
            WriteFontAttributes(writer, model);
            WriteTextAttributes(writer, model);
        }
    }

    public class AspButtonConfirmComailerBuilder : ASPXModelCompailerBuider
    {
        public AspButtonConfirmComailerBuilder()
            : base()
        { }

        protected  override string ModelType
        {
            get { return "CButtonConfrim"; }
        }

        protected override ASPXModelCompailer Build()
        {
            return new AspButtonConfirmComailer();
        }

        /// <summary>
        /// Constructor values are ignored, and a new compiler is returned as from Build().
        /// </summary>
        protected override ASPXModelCompailer Build(object[] constructorValues)
        {
           
            return Build() ;
        }
    }

}
