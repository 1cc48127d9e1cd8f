/*
 * Pairs the CViewListBox model with its serializer. ModelType yields the short class name
 * "CViewListBox", and both Build overloads return a new CViewListBoxSerializer, ignoring the
 * constructor values.
 */
using PortalBuilder.Model;

namespace PortalBuilder.XMLSerializer
{
    public class CViewListBoxSerializerBuilder:CModelSerializerBuilder
    {
        protected override string ModelType
        {
            get
            {
                return typeof(CViewListBox).Name;            
            }
        }

        protected override CModelSerializer Build()
        {
            return new CViewListBoxSerializer();
        }

        protected override CModelSerializer Build(object[] constructorValues)
        {
            return new CViewListBoxSerializer();
        }
    }
}
