/*
 * Maps the CViewFile model type to the aspmodel:AspViewFile tag. The builder reports the model
 * type name so the factory can select it, and both Build overloads return a new
 * AspViewFileCompiler, ignoring any constructor values.
 */
using PortalBuilder.Base;


namespace PortalBuilder.ASP
{
    public class AspViewFileCompiler : AspViewControlCompiler
    {
        public override string ASPXTag
        {
            get { return "aspmodel:AspViewFile"; }
        }

        public override string ModelType
        {
            get { return typeof(PortalBuilder.Model.CViewFile).Name; }
        }
    }

    public class AspViewFileCompilerBulder : ASPXModelCompailerBuider
    {
        protected override string ModelType
        {
            get { return typeof(PortalBuilder.Model.CViewFile).Name; }
        }

        protected override ASPXModelCompailer Build()
        {
            return new AspViewFileCompiler();
        }

        protected override ASPXModelCompailer Build(object[] constructorValues)
        {
            return new AspViewFileCompiler();
        }
    }
}
