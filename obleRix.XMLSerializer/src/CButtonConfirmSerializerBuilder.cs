/*
 * Ties CButtonConfrim models to CButtonConfirmSerializer. ModelType returns the model's class name
 * without namespace, and both Build overloads create a new serializer, ignoring any constructor
 * values.
 */
using PortalBuilder.Model;

namespace PortalBuilder.XMLSerializer
{
    public class CButtonConfirmSerializerBuilder : CModelSerializerBuilder
    {
        protected override string ModelType
        {
            get { return typeof(CButtonConfrim).Name; }
        }

        protected override CModelSerializer Build()
        {
            return new CButtonConfirmSerializer();
        }

        protected override CModelSerializer Build(object[] constructorValues)
        {
            return new CButtonConfirmSerializer();
        }
    }
}
