/*
 * Pairs the CImageUpload model with its serializer. ModelType yields the short class name
 * "CImageUpload", and both Build overloads return a new CImageUploadSerializer, ignoring the
 * constructor values.
 */
using PortalBuilder.Model;

namespace PortalBuilder.XMLSerializer
{
    public class CImageUploadSerializerBuilder:CModelSerializerBuilder
    {
        protected override string ModelType
        {
            get
            {
                return typeof(CImageUpload).Name;            
            }
        }

        protected override CModelSerializer Build()
        {
            return new CImageUploadSerializer();
        }

        protected override CModelSerializer Build(object[] constructorValues)
        {
            return new CImageUploadSerializer();
        }
    }
}
