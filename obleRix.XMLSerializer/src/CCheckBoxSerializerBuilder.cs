/*
 * Pairs the CCheckBox model with its serializer. ModelType yields the short class name
 * "CCheckBox", and both Build overloads return a new CCheckBoxSerializer, ignoring any constructor
 * values.
 */
using PortalBuilder.Model;

namespace PortalBuilder.XMLSerializer
{
    public class CCheckBoxSerializerBuilder:CModelSerializerBuilder
    {
        protected override string ModelType
        {
            get
            {
                return typeof(CCheckBox).Name;            
            }
        }

        protected override CModelSerializer Build()
        {
            return new CCheckBoxSerializer();
        }

        protected override CModelSerializer Build(object[] constructorValues)
        {
            return new CCheckBoxSerializer();
        }
    }
}
