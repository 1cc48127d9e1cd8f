/*
 * Saves and restores a CEditField as the base model content followed by its data binding. Write
 * and read call base content first and data binding second, and that order must stay matched on
 * both sides.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using PortalBuilder.Model;

namespace PortalBuilder.XMLSerializer
{
    public class CEditFieldSerializer : CModelSerializer 
    {
        public CEditFieldSerializer() 
        {
        }

        public override void Serialize( CPortalXMLWriter writer, PortalBuilder.Model.IBaseModel model )
        {
            var item = (CEditField)model;

            WriteStartBase( writer, model );

            base.Serialize( writer, model );
            // The model must also be a CDataBindControl, or the cast throws.
            WriteDataBind( writer, (CDataBindControl)model );

            WriteEndBase( writer );
        }

        public override void Deserialize( System.Xml.XmlReader reader, PortalBuilder.Model.IBaseModel model )
        {
            base.Deserialize( reader, model );
            ReadDataBind( reader, (CDataBindControl)model );
        }

        public override IBaseModel CreateInstance() {
            return new CEditField();
        }
    }

    /// <summary>
    /// Links the CEditField type name to a new CEditFieldSerializer; constructorValues are ignored.
    /// </summary>
    public class CEditFieldSerializerBuilder : CModelSerializerBuilder
    {
        protected override string ModelType
        {
            get {
                return typeof( CEditField ).Name;
            }
        }

        protected override CModelSerializer Build() {
            return new CEditFieldSerializer();
        }

        protected override CModelSerializer Build( object[] constructorValues ) {
            return new CEditFieldSerializer();
        }
    }


}
