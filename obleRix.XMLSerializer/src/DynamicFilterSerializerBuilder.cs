/*
 * Pairs the DynamicFilter class name with a new DynamicFilterSerializer for the serializer
 * factory; the overload taking constructor values ignores them.
 */
using PortalBuilder.Model;

namespace PortalBuilder.XMLSerializer
{
   internal class DynamicFilterSerializerBuilder : CModelSerializerBuilder
    {
        protected override string ModelType
        {
            get { return typeof(DynamicFilter).Name; }
        }
        protected override CModelSerializer Build()
        {
            return new DynamicFilterSerializer();
        }

        protected override CModelSerializer Build(object[] constructorValues)
        {
            return new DynamicFilterSerializer();
        }
    }
}
