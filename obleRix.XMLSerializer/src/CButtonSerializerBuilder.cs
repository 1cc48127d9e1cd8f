/*
 * Saves and restores a CButton. It writes the base model content first, then the button's Process,
 * Transition and Node values, and reads them back in that same order. The builder links the
 * CButton type name to this serializer.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using PortalBuilder.Model;

namespace PortalBuilder.XMLSerializer
{
    public class CButtonSerializer : CModelSerializer 
    {
        public CButtonSerializer() 
        {
        }

        /// <summary>
        /// The cast throws InvalidCastException for any model that is not a CButton. Process,
        /// Transition and Node are written after base.Serialize, which is the order Deserialize
        /// expects.
        /// </summary>
        public override void Serialize( CPortalXMLWriter writer, PortalBuilder.Model.IBaseModel model )
        {
            CButton item = (CButton)model;

            WriteStartBase( writer, model );

            base.Serialize( writer, model );

            // Process

            writer.WriteStartElement( "Process" );
            writer.WriteString( item.Process );
            writer.WriteEndElement();

            // Transition

            writer.WriteStartElement( "Transition" );
            writer.WriteString( item.Transition );
            writer.WriteEndElement();

            // Node
            
            WriteFullElement( writer, "Node", item.Node );

            WriteEndBase( writer );
        }

        /// <summary>
        /// Base content is read first; Process, Transition and Node are then found with
        /// forward-only ReadToFollowing. An empty element leaves its property unchanged.
        /// </summary>
        public override void Deserialize( System.Xml.XmlReader reader, PortalBuilder.Model.IBaseModel model )
        {
            CButton item = (CButton)model;

            base.Deserialize( reader, model );

            if ( reader.ReadToFollowing( "Process" ) )
            {
                if ( !reader.IsEmptyElement )
                    item.Process = reader.ReadElementContentAsString();
            }

            if ( reader.ReadToFollowing( "Transition" ) )
            {
                if ( !reader.IsEmptyElement )
                    item.Transition = reader.ReadElementContentAsString();
            }

            if ( reader.ReadToFollowing( "Node" ) )
            {
                if ( !reader.IsEmptyElement )
                    item.Node = reader.ReadElementContentAsString();
            }
        }

        public override IBaseModel CreateInstance()
        {
            return new CButton();
        }
    }

    /// <summary>
    /// Both Build overloads return a fresh CButtonSerializer and ignore constructorValues.
    /// </summary>
    public class CButtonSerializerBuilder : CModelSerializerBuilder
    {
        public CButtonSerializerBuilder()
        {
        }

        protected override string ModelType
        {
            get
            {
                return typeof( CButton ).Name;
            }
        }

        protected override CModelSerializer Build()
        {
            return new CButtonSerializer();
        }

        protected override CModelSerializer Build( object[] constructorValues )
        {
            return new CButtonSerializer();
        }
    }
}
