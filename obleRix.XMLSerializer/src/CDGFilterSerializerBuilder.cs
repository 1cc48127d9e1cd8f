/*
 * Maps DGFilter models to CDGFilterSerializer. ModelType is the model class name without
 * namespace, and both Build overloads return a new serializer, ignoring constructor values.
 */
using PortalBuilder.Model;

namespace PortalBuilder.XMLSerializer
{
    class CDGFilterSerializerBuilder : CModelSerializerBuilder
    {
        protected override string ModelType
        {
            get { return typeof(DGFilter).Name; }
        }
        protected override CModelSerializer Build()
        {
            return new CDGFilterSerializer();
        }
        protected override CModelSerializer Build(object[] constructorValues)
        {
            return new CDGFilterSerializer();
        }
    }
}
