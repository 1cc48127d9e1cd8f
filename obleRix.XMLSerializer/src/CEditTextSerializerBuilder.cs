/*
 * Saves and restores a CEditText as the base model content, then its data binding, then a
 * TextValue element. Reading follows the same order, because each step continues from where the
 * previous one left the reader.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using PortalBuilder.Model;

namespace PortalBuilder.XMLSerializer
{
    public class CEditTextSerializer : CModelSerializer 
    {
        public CEditTextSerializer() 
        {
        }

        public override void Serialize( CPortalXMLWriter writer, PortalBuilder.Model.IBaseModel model )
        {
            var item = (CEditText)model;

            WriteStartBase( writer, model );

            base.Serialize( writer, model );
            // Data binding is written before TextValue, which matches the order Deserialize reads
            // them.
            WriteDataBind( writer, (CDataBindControl)model );

            writer.WriteStartElement( "TextValue" );
            writer.WriteString( ((CEditText)model).TextValue );
            writer.WriteEndElement();

            WriteEndBase( writer );
        }

        public override void Deserialize( System.Xml.XmlReader reader, PortalBuilder.Model.IBaseModel model )
        {
            base.Deserialize( reader, model );
            ReadDataBind( reader, (CDataBindControl)model );

            // If TextValue is missing or empty, the model's current text is kept.
            if ( reader.ReadToFollowing( "TextValue" ) )
            {
                if ( !reader.IsEmptyElement )
                    ((CEditText)model).TextValue = reader.ReadElementContentAsString();
            }
        }

        public override IBaseModel CreateInstance() {
            return new CEditText();
        }
    }

    /// <summary>
    /// Links the CEditText type name to a new CEditTextSerializer; constructorValues are ignored.
    /// </summary>
    public class CEditTextSerializerBuilder : CModelSerializerBuilder
    {
        protected override string ModelType
        {
            get {
                return typeof( CEditText ).Name;
            }
        }

        protected override CModelSerializer Build() {
            return new CEditTextSerializer();
        }

        protected override CModelSerializer Build( object[] constructorValues ) {
            return new CEditTextSerializer();
        }
    }
}
