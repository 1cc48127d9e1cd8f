/*
 * Turns a PortalSelectPage model into AspSelectedPage markup, writing the base attributes and the
 * data group name. The compiler is paired with a builder keyed on the PortalSelectPage type name.
 */
using System.Web;
using System.Web.Hosting;
using System.Web.UI;


using PortalBuilder.Base;
using PortalBuilder.DatabaseProvider;
using PortalBuilder.Proxy;
using PortalBuilder.Model;

namespace PortalBuilder.ASP
{
    public class AspSelectedPageCompailer : AspPageCompailer 
    {
        public AspSelectedPageCompailer ()
            : base()
        {   }

        public override string ASPXTag
        {
            get
            {
                return "aspmodel:AspSelectedPage";
            }
        }

        public override string ModelType
        {
            get
            {
                return "PortalSelectPage";
            }
        }
        public override void WriteAttributes(ASPXWriter writer)
        {
            base.WriteAttributes(writer);
            // Assumes the model is a PortalSelectPage. The written value sets the page's
            // DataGroup, which prefixes the session key for the selected row.
            writer.WriteAttribute("DataGroup", (this.m_IBaseModel as PortalSelectPage).DataGroup);
        }
 
    }

    public class AspSelectedPageCompilerBuider : ASPXModelCompailerBuider
    {
 

        protected override string ModelType
        {
            get { return "PortalSelectPage"; }
        }

        protected override ASPXModelCompailer Build()
        {
            return new AspSelectedPageCompailer();
        }

        /// <summary>
        /// Constructor values are ignored, so every call yields a new default compiler.
        /// </summary>
        protected override ASPXModelCompailer Build(object[] constructorValues)
        {

            return Build();
        }
    }
}
