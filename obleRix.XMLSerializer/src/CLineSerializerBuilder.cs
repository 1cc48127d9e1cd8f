/*
 * Saves and restores a CLine using only the base model content, wrapped by WriteStartBase and
 * WriteEndBase. The builder links the CLine type name to this serializer.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using PortalBuilder.Model;

namespace PortalBuilder.XMLSerializer
{
    public class CLineSerializer : CModelSerializer 
    {
        public CLineSerializer() 
        {
        }

        public override void Serialize( CPortalXMLWriter writer, PortalBuilder.Model.IBaseModel model )
        {
            WriteStartBase( writer, model );

            base.Serialize( writer, model );

            WriteEndBase( writer );
        }

        /// <summary>
        /// There is nothing to read beyond the base content, so this delegates entirely.
        /// </summary>
        public override void Deserialize( System.Xml.XmlReader reader, PortalBuilder.Model.IBaseModel model )
        {
            base.Deserialize( reader, model );            
        }

        public override IBaseModel CreateInstance()
        {
            return new CLine();
        }
    }

    /// <summary>
    /// Both Build overloads return a new CLineSerializer and ignore constructorValues.
    /// </summary>
    public class CLineSerializerBuilder : CModelSerializerBuilder
    {
        protected override string ModelType
        {
            get
            {
                return typeof( CLine ).Name;
            }
        }

        protected override CModelSerializer Build()
        {
            return new CLineSerializer();
        }

        protected override CModelSerializer Build( object[] constructorValues )
        {
            return new CLineSerializer();
        }
    }
}
