/*
 * Maps the key PortalInsertPage, the model class's simple name, to a new
 * CPortalInsertPageSerializer from both Build overloads, which ignore any constructorValues.
 */
using PortalBuilder.Base.Factory;
using PortalBuilder.Model;

namespace PortalBuilder.XMLSerializer
{
    public class CPortalInsertPageSerializerBuilder : CModelSerializerBuilder
    {
        protected override string ModelType
        {
            get { return typeof(PortalInsertPage).Name; }
        }

        protected override CModelSerializer Build()
        {
            return new CPortalInsertPageSerializer();
        }

        protected override CModelSerializer Build(object[] constructorValues)
        {
            return new CPortalInsertPageSerializer();
        }
    }
}
