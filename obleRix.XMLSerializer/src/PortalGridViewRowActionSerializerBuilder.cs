/*
 * Pairs the PortalGridViewRowAction class name with a new PortalGridViewRowActionSerializer for
 * the serializer factory.
 */
using PortalBuilder.Model;

namespace PortalBuilder.XMLSerializer
{
    public class PortalGridViewRowActionSerializerBuilder:CModelSerializerBuilder
    {
        public PortalGridViewRowActionSerializerBuilder()
            : base()
        {

        }
        protected override string ModelType
        {
            // Type.Name has no namespace; both Build overloads ignore constructorValues and return
            // a new serializer.
            get { return typeof(PortalGridViewRowAction).Name; }
        }
        protected override CModelSerializer Build()
        {
            return new PortalGridViewRowActionSerializer();
        }

        protected override CModelSerializer Build(object[] constructorValues)
        {
            return new PortalGridViewRowActionSerializer();
        }

    }
}
