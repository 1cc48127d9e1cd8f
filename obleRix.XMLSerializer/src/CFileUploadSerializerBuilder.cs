/*
 * Pairs the CFileUpload model with its serializer. ModelType yields the short class name
 * "CFileUpload", and both Build overloads return a new CFileUploadSerializer, ignoring the
 * constructor values.
 */
using PortalBuilder.Model;

namespace PortalBuilder.XMLSerializer
{
    public class CFileUploadSerializerBuilder:CModelSerializerBuilder
    {
        protected override string ModelType
        {
            get
            {
                return typeof(CFileUpload).Name;            
            }
        }

        protected override CModelSerializer Build()
        {
            return new CFileUploadSerializer();
        }

        protected override CModelSerializer Build(object[] constructorValues)
        {
            return new CFileUploadSerializer();
        }
    }
}
