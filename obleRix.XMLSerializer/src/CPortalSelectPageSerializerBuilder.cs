/*
 * Maps the key PortalSelectPage, the model class's simple name, to a new
 * CPortalSelectPageSerializer from both Build overloads, which ignore any constructorValues.
 */
using PortalBuilder.Base.Factory;
using PortalBuilder.Model;

namespace PortalBuilder.XMLSerializer
{
    public class CPortalSelectPageSerializerBuilder : CModelSerializerBuilder
    {
        protected override string ModelType
        {
            get { return typeof(PortalSelectPage).Name; }
        }

        protected override CModelSerializer Build()
        {
            return new CPortalSelectPageSerializer();
        }

        protected override CModelSerializer Build(object[] constructorValues)
        {
            return new CPortalSelectPageSerializer();
        }
    }
}
