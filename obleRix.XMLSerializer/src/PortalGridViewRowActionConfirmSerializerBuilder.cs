/*
 * Pairs the PortalGridViewRowActionConfirm class name with a new
 * PortalGridViewRowActionConfirmSerializer for the serializer factory.
 */
using PortalBuilder.Model;

namespace PortalBuilder.XMLSerializer
{
    public class PortalGridViewRowActionConfirmSerializerBuilder:CModelSerializerBuilder
    {
        public PortalGridViewRowActionConfirmSerializerBuilder()
            : base()
        {

        }
        protected override string ModelType
        {
            // Type.Name has no namespace; both Build overloads ignore constructorValues and return
            // a new, stateless serializer.
            get { return typeof(PortalGridViewRowActionConfirm).Name; }
        }
        protected override CModelSerializer Build()
        {
            return new PortalGridViewRowActionConfirmSerializer();
        }

        protected override CModelSerializer Build(object[] constructorValues)
        {
            return new PortalGridViewRowActionConfirmSerializer();
        }

    }
}
