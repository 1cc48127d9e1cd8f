/*
 * Pairs the CSelectedList model with its serializer. ModelType yields the short class name
 * "CSelectedList", and both Build overloads return a new CSelectedListSerializer, ignoring the
 * constructor values.
 */
using PortalBuilder.Model;

namespace PortalBuilder.XMLSerializer
{
    public class CSelectedListSerializerBuilder:CModelSerializerBuilder
    {
        protected override string ModelType
        {
            get
            {
                return typeof(CSelectedList).Name;            
            }
        }

        protected override CModelSerializer Build()
        {
            return new CSelectedListSerializer();
        }

        protected override CModelSerializer Build(object[] constructorValues)
        {
            return new CSelectedListSerializer();
        }
    }
}
