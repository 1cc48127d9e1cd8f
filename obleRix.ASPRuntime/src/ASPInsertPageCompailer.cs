/*
 * Turns a PortalInsertPage model into the markup for an ASPInsertPage. The compiler supplies the
 * tag and writes the data group attribute, and its builder produces that compiler for the matching
 * model type name.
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
    public class ASPInsertPageCompailer : AspPageCompailer
    {
        public ASPInsertPageCompailer ()
            : base()
        {   }

        public override string ASPXTag
        {
            get
            {
                return "aspmodel:ASPInsertPage";
            }
        }

        public override string ModelType
        {
            get
            {
                return "PortalInsertPage";
            }
        }
        public override void WriteAttributes(ASPXWriter writer)
        {
            base.WriteAttributes(writer);
            // Assumes the model is a PortalInsertPage. The name written here sets the page's
            // DataGroup property when the markup is parsed.
            writer.WriteAttribute("DataGroup", (this.m_IBaseModel as PortalInsertPage).DataGroup);
        }
 
    }

    public class ASPInsertPageCompailerBuider : ASPXModelCompailerBuider
    {
 

        protected override string ModelType
        {
            get { return "PortalInsertPage"; }
        }

        protected override ASPXModelCompailer Build()
        {
            return new ASPInsertPageCompailer();
        }

        /// <summary>
        /// Constructor values are ignored, so the result is the same as from the parameterless
        /// Build.
        /// </summary>
        protected override ASPXModelCompailer Build(object[] constructorValues)
        {

            return Build();
        }
    }
}
