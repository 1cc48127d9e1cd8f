/*
 * Pairs the CSelectedBox model with its serializer. ModelType yields the short class name
 * "CSelectedBox", and both Build overloads return a new CSelectedBoxSerializer, ignoring the
 * constructor values.
 */
using PortalBuilder.Model;

namespace PortalBuilder.XMLSerializer
{
    public class CSelectedBoxSerializerBuilder:CModelSerializerBuilder
    {
        protected override string ModelType
        {
            get
            {
                return typeof(CSelectedBox).Name;            
            }
        }

        protected override CModelSerializer Build()
        {
            return new CSelectedBoxSerializer();
        }

        protected override CModelSerializer Build(object[] constructorValues)
        {
            return new CSelectedBoxSerializer();
        }
    }
}
