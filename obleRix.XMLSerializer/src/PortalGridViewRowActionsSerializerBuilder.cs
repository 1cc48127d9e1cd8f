/*
 * Pairs the PortalGridViewRowActions class name with a new PortalGridViewRowActionsSerializer for
 * the serializer factory.
 */
using PortalBuilder.Model;

namespace PortalBuilder.XMLSerializer
{
    public class PortalGridViewRowActionsSerializerBuilder:CModelSerializerBuilder
    {
        public PortalGridViewRowActionsSerializerBuilder()
            : base()
        {

        }
        protected override string ModelType
        {
            // Type.Name has no namespace; both Build overloads ignore constructorValues and return
            // a new serializer.
            get { return typeof(PortalGridViewRowActions).Name; }
        }
        protected override CModelSerializer Build()
        {
            return new PortalGridViewRowActionsSerializer();
        }

        protected override CModelSerializer Build(object[] constructorValues)
        {
            return new PortalGridViewRowActionsSerializer();
        }

    }
}
