/*
 * Saves and restores a CLabel using only the base model content, wrapped by WriteStartBase and
 * WriteEndBase. The builder links the CLabel type name to this serializer.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using PortalBuilder.Model;

namespace PortalBuilder.XMLSerializer
{
    public class CLabelSerializer : CModelSerializer 
    {
        public CLabelSerializer() 
        {
        }

        public override void Serialize( CPortalXMLWriter writer, PortalBuilder.Model.IBaseModel model )
        {
            WriteStartBase( writer, model );

            base.Serialize( writer, model );

            WriteEndBase( writer );
        }

        /// <summary>
        /// Reading has nothing beyond the base content, so it delegates entirely.
        /// </summary>
        public override void Deserialize( System.Xml.XmlReader reader, PortalBuilder.Model.IBaseModel model )
        {
            base.Deserialize( reader, model );            
        }

        public override IBaseModel CreateInstance()
        {
            return new CLabel();
        }
    }

    /// <summary>
    /// Both Build overloads return a new CLabelSerializer and ignore constructorValues.
    /// </summary>
    public class CLabelSerializerBuilder : CModelSerializerBuilder
    {
        protected override string ModelType
        {
            get
            {
                return typeof( CLabel ).Name;
            }
        }

        protected override CModelSerializer Build()
        {
            return new CLabelSerializer();
        }

        protected override CModelSerializer Build( object[] constructorValues )
        {
            return new CLabelSerializer();
        }
    }
}
