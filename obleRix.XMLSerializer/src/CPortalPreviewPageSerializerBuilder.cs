/*
 * Maps the key PortalPreviewPage, the model class's simple name, to a new
 * CPortalPreviewPageSerializer from both Build overloads, which ignore any constructorValues.
 */
using PortalBuilder.Base.Factory;
using PortalBuilder.Model;

namespace PortalBuilder.XMLSerializer
{
    public class CPortalPreviewPageSerializerBuilder : CModelSerializerBuilder
    {
        protected override string ModelType
        {
            get { return typeof(PortalPreviewPage).Name; }
        }

        protected override CModelSerializer Build()
        {
            return new CPortalPreviewPageSerializer();
        }

        protected override CModelSerializer Build(object[] constructorValues)
        {
            return new CPortalPreviewPageSerializer();
        }
    }
}
