/*
 * Stores an image control as its base model fields followed by one ImagePath element, and builds a
 * CImage when reading. Serialize nests the base output between WriteStartBase and WriteEndBase.
 * Deserialize lets base.Deserialize consume the base fields before searching forward for
 * ImagePath, so both methods depend on the same element order. CImageSerializerBuilder registers
 * the serializer under the CImage type name.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using PortalBuilder.Model;

namespace PortalBuilder.XMLSerializer
{
    /// <summary>
    /// Writes the base model fields followed by ImagePath.
    /// </summary>
    public class CImageSerializer : CModelSerializer 
    {
        public CImageSerializer() 
        {
        }

        public override void Serialize( CPortalXMLWriter writer, PortalBuilder.Model.IBaseModel model )
        {
            WriteStartBase( writer, model );

            base.Serialize( writer, model );

            writer.WriteStartElement( "ImagePath" );
            // The model must be a CImage, or this cast throws InvalidCastException before the
            // element gets its text.
            writer.WriteString( ((CImage)model).ImagePath );
            writer.WriteEndElement();

            WriteEndBase( writer );
        }

        public override void Deserialize( System.Xml.XmlReader reader, PortalBuilder.Model.IBaseModel model )
        {
            base.Deserialize( reader, model );

            // ImagePath is searched for after the base fields. If it is absent or empty, the
            // existing path is kept.
            if ( reader.ReadToFollowing( "ImagePath" ) )
            {
                if ( !reader.IsEmptyElement )
                    ((CImage)model).ImagePath = reader.ReadElementContentAsString();
            }
        }

        public override IBaseModel CreateInstance()
        {
            return new CImage();
        }
    }

    public class CImageSerializerBuilder : CModelSerializerBuilder
    {
        protected override string ModelType
        {
            get
            {
                return typeof( CImage ).Name;
            }
        }

        protected override CModelSerializer Build()
        {
            return new CImageSerializer();
        }

        /// <summary>
        /// Constructor values are ignored, so both overloads return an identical new serializer.
        /// </summary>
        protected override CModelSerializer Build( object[] constructorValues )
        {
            return new CImageSerializer();
        }
    }
}
