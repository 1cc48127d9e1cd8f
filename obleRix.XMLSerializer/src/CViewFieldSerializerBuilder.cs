/*
 * Pairs the CViewField model with its serializer. ModelType yields the short class name
 * "CViewField", and both Build overloads return a new CViewFieldSerializer, ignoring the
 * constructor values.
 */
using PortalBuilder.Model;

namespace PortalBuilder.XMLSerializer
{
    public class CViewFieldSerializerBuilder:CModelSerializerBuilder
    {
        protected override string ModelType
        {
            get
            {
                return typeof(CViewField).Name;            
            }
        }

        protected override CModelSerializer Build()
        {
            return new CViewFieldSerializer();
        }

        protected override CModelSerializer Build(object[] constructorValues)
        {
            return new CViewFieldSerializer();
        }
    }
}
