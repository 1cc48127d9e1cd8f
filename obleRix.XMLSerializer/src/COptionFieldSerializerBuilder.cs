/*
 * Pairs the COptionField model with its serializer. ModelType yields the short class name
 * "COptionField", and both Build overloads return a new COptionFieldSerializer, ignoring the
 * constructor values.
 */
using PortalBuilder.Model;

namespace PortalBuilder.XMLSerializer
{
    public class COptionFieldSerializerBuilder:CModelSerializerBuilder
    {
        protected override string ModelType
        {
            get
            {
                return typeof(COptionField).Name;            
            }
        }

        protected override CModelSerializer Build()
        {
            return new COptionFieldSerializer();
        }

        protected override CModelSerializer Build(object[] constructorValues)
        {
            return new COptionFieldSerializer();
        }
    }
}
