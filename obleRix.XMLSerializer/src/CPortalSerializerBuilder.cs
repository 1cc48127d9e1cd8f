/*
 * Maps the key CPortal, the model class's simple name, to a new CPortalSerializer from either
 * Build overload; constructorValues are not used.
 */
using PortalBuilder.Base.Factory;
using PortalBuilder.Model;

namespace PortalBuilder.XMLSerializer
{
    public class CPortalSerializerBuilder : CModelSerializerBuilder
    {
        protected override string ModelType
        {
            get { return typeof(CPortal).Name; }
        }

        protected override CModelSerializer Build()
        {
            return new CPortalSerializer();
        }

        protected override CModelSerializer Build(object[] constructorValues)
        {
            return new CPortalSerializer();
        }
    }
}
