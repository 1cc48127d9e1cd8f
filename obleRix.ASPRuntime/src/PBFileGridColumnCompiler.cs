/*
 * Maps the PBFileGridColumn model type to the FilePreviewField column tag, writing only the base
 * attributes. It supplies a builder keyed on the same type name that creates the compiler.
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
    public class PBFileGridColumnCompiler : BaseGridColumnCompiler
    {
        public PBFileGridColumnCompiler ()
            : base()
        {   }

        public override string ASPXTag
        {
            get
            {
                return "aspmodel:FilePreviewField";
            }
        }

        public override string ModelType
        {
            get
            {
                // Matches the builder's ModelType below, so the builder and the compiler refer to
                // the same model type.
                return "PBFileGridColumn";
            }
        }
  
    }

    public class PBFileGridColumnCompilerBuilder : ASPXModelCompailerBuider
    {
        public PBFileGridColumnCompilerBuilder()   : base()
        {
        }

        protected override string ModelType
        {
            get { return "PBFileGridColumn"; }
        }

        protected override ASPXModelCompailer Build()
        {
            return new PBFileGridColumnCompiler();
        }

        /// <summary>
        /// Constructor values are ignored, and each call returns a new compiler from Build().
        /// </summary>
        protected override ASPXModelCompailer Build(object[] constructorValues)
        {

            return Build();
        }
    }
}
