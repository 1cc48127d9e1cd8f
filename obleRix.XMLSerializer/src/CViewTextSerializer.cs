/*
 * Writes a CViewText model to XML and reads it back. The order is the base wrapper and fields, the
 * data-binding data, then a TextValue element holding the text. Deserialize reads in that same
 * order because ReadToFollowing only advances through the document.
 */
using System.Drawing.Design;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;

using PortalBuilder.Model;

namespace PortalBuilder.XMLSerializer
{
    public class CViewTextSerializer : CModelSerializer
    {
        public CViewTextSerializer()
            : base()
        {

        }

        public override void Serialize(CPortalXMLWriter writer, IBaseModel model  )
        {
            CViewText cModel = (CViewText)model;

            WriteStartBase(writer, model);

            base.Serialize(writer, model);

            WriteDataBind(writer, (CDataBindControl)model);

            writer.WriteStartElement("TextValue");
            // The text becomes the element's content.
            writer.WriteValue(cModel.TextValue);
            writer.WriteEndElement();
                                   
            WriteEndBase(writer);
        }

        public override void Deserialize(XmlReader reader, IBaseModel model)
        {
            CViewText cModel = (CViewText)model;

            base.Deserialize(reader, model);

            ReadDataBind(reader, (CDataBindControl)model);

            // An empty <TextValue /> element, or none at all, leaves TextValue as it was.
            // Otherwise the element's text is assigned as read.
            if (reader.ReadToFollowing("TextValue"))
                if (!reader.IsEmptyElement)
                    cModel.TextValue = reader.ReadElementContentAsString();
        }

        public override IBaseModel CreateInstance()
        {
            return new CViewText();
        }
    }
}
