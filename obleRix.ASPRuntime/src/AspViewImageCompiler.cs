/*
 * Maps a CViewImage model to an aspmodel:AspViewImage tag with attributes from
 * AspViewControlCompiler, and registers that compiler with the factory through its builder under
 * the same type name.
 */
using PortalBuilder.Model;
using PortalBuilder.ASP;
namespace PortalBuilder.ASP
{
    public class AspViewImageCompiler : AspViewControlCompiler
    {
        public AspViewImageCompiler()
        {

        }

        public override string ASPXTag
        {
            get { return "aspmodel:AspViewImage"; }
        }

        public override string ModelType
        {
            // The class name of CViewImage is the key the builder also returns.
            get { return typeof(CViewImage ).Name; }
        }
    }

    public class AspViewImageCompilerBulder : ASPXModelCompailerBuider
    {
        public AspViewImageCompilerBulder()
        {

        }

        protected override string ModelType
        {
            get { return typeof(CViewImage).Name; }
        }

        protected override ASPXModelCompailer Build()
        {
            return new AspViewImageCompiler()  ;
        }

        protected override ASPXModelCompailer Build(object[] constructorValues)
        {
            return new AspViewImageCompiler();
        }
    }
}
