/*
 * Writes a CViewCheckBox model to XML and reads it back. The order is the base wrapper and fields,
 * the data-binding data, then a Checked element. Deserialize follows the same order because
 * ReadToFollowing only searches forward from the current position.
 */
using System;
using System.Xml;

using PortalBuilder.Model;

namespace PortalBuilder.XMLSerializer
{
    public class CViewCheckBoxSerializer : CModelSerializer
    {
        public CViewCheckBoxSerializer()
            : base()
        {

        }

        public override void Serialize(CPortalXMLWriter writer, IBaseModel model  )
        {
            CViewCheckBox cModel = (CViewCheckBox)model;

            WriteStartBase(writer, model);

            base.Serialize(writer, model);

            WriteDataBind(writer, (CDataBindControl)model);

            writer.WriteStartElement("Checked");
            // WriteValue(bool) emits "true" or "false", the text that bool.Parse turns back into
            // the flag.
            writer.WriteValue(cModel.Checked);
            writer.WriteEndElement();
            
            WriteEndBase(writer);
        }

        public override void Deserialize(XmlReader reader, IBaseModel model)
        {
            CViewCheckBox cModel = (CViewCheckBox)model;

            base.Deserialize(reader, model);

            ReadDataBind(reader, (CDataBindControl)model);

            // If Checked is absent or empty, the property keeps its value. Text other than true or
            // false after lowercasing throws FormatException.
            if (reader.ReadToFollowing("Checked"))
                if (!reader.IsEmptyElement)
                    cModel.Checked = bool.Parse(reader.ReadElementContentAsString().ToLower());
        }

        public override IBaseModel CreateInstance()
        {
            return new CViewCheckBox();
        }
    }
}
