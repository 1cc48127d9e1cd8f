/*
 * Pairs the CViewText model with its serializer. ModelType yields the short class name
 * "CViewText", and both Build overloads return a new CViewTextSerializer, ignoring the constructor
 * values.
 */
using PortalBuilder.Model;

namespace PortalBuilder.XMLSerializer
{
    public class CViewTextSerializerBuilder:CModelSerializerBuilder
    {
        protected override string ModelType
        {
            get
            {
                return typeof(CViewText).Name;            
            }
        }

        protected override CModelSerializer Build()
        {
            return new CViewTextSerializer();
        }

        protected override CModelSerializer Build(object[] constructorValues)
        {
            return new CViewTextSerializer();
        }
    }
}
