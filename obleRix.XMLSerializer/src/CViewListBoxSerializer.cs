/*
 * Serializes a CViewListBox model to XML and back. After the base wrapper, base fields and
 * data-binding data, it writes Items and SelectedItem as element text through WriteValue(object).
 * It reads them back in the same order with ReadElementContentAsObject.
 */
using System.Drawing.Design;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;

using PortalBuilder.Model;

namespace PortalBuilder.XMLSerializer
{
    public class CViewListBoxSerializer : CModelSerializer
    {
        public CViewListBoxSerializer()
            : base()
        {

        }

        public override void Serialize(CPortalXMLWriter writer, IBaseModel model  )
        {
            CViewListBox cModel = (CViewListBox)model;

            WriteStartBase(writer, model);

            base.Serialize(writer, model);

            WriteDataBind(writer, (CDataBindControl)model);

            writer.WriteStartElement("ItemCollection");

            // A null Items yields an empty ItemCollection element, and Deserialize then leaves
            // Items unchanged.
            if(cModel.Items != null)
                writer.WriteValue(cModel.Items);

            writer.WriteEndElement();

            writer.WriteStartElement("SelectedItem");

            if (cModel.SelectedItem != null)
                writer.WriteValue(cModel.SelectedItem);
            
            writer.WriteEndElement();
            
            WriteEndBase(writer);
        }

        public override void Deserialize(XmlReader reader, IBaseModel model)
        {
            CViewListBox cModel = (CViewListBox)model;

            base.Deserialize(reader, model);

            ReadDataBind(reader, (CDataBindControl)model);

            // Unless the reader validates against a schema, ReadElementContentAsObject returns the
            // element text as a string, so Items comes back as text rather than its original type.
            if (reader.ReadToFollowing("ItemCollection"))
                if (!reader.IsEmptyElement)
                    cModel.Items = reader.ReadElementContentAsObject();

            // The same applies to SelectedItem. An empty element keeps the current value, and
            // otherwise the text content is assigned.
            if (reader.ReadToFollowing("SelectedItem"))            
                if (!reader.IsEmptyElement)
                    cModel.SelectedItem = reader.ReadElementContentAsObject();

        }

        public override IBaseModel CreateInstance()
        {
            return new CViewListBox();
        }
    }
}
