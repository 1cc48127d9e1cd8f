/*
 * Maps the PBImageGridColumn model type to the aspmodel:ImageThumbnailColumn tag, so grid columns
 * of that type render as ImageThumbnailColumn. The builder names the model type for the factory,
 * and both Build overloads return a new compiler.
 */
using PortalBuilder.Model;

namespace PortalBuilder.ASP
{
    public class PBImageGridColumnCompiler : BaseGridColumnCompiler
    {
        public override string ASPXTag
        {
            get { return "aspmodel:ImageThumbnailColumn"; }
        }

        public override string ModelType
        {
            get { return "PBImageGridColumn"; }
        }
    }


    public class PBImageGridColumnCompilerBuilder : ASPXModelCompailerBuider
    {
        protected override string ModelType
        {
            get { return "PBImageGridColumn"; }
        }

        protected override ASPXModelCompailer Build()
        {
            return new PBImageGridColumnCompiler();
        }

        protected override ASPXModelCompailer Build(object[] constructorValues)
        {
            return Build();
        }
    }

}
