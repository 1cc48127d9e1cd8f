/*
 * Writes a CCheckBox model to XML and reads it back. The order is the base wrapper and fields,
 * then the data-binding data, then a Checked element holding the boolean. Deserialize reads in
 * that same order because each ReadToFollowing call only moves forward through the document.
 */
using System;
using System.Xml;

using PortalBuilder.Model;

namespace PortalBuilder.XMLSerializer
{
    public class CCheckBoxSerializer : CModelSerializer
    {
        public CCheckBoxSerializer()
            : base()
        {

        }

        public override void Serialize(CPortalXMLWriter writer, IBaseModel model  )
        {
            CCheckBox cModel = (CCheckBox)model;

            WriteStartBase(writer, model);

            base.Serialize(writer, model);

            WriteDataBind(writer, (CDataBindControl)model);

            writer.WriteStartElement("Checked");
            // WriteValue(bool) writes "true" or "false", which is the form bool.Parse accepts on
            // the read side.
            writer.WriteValue(cModel.Checked);
            writer.WriteEndElement();
            
            WriteEndBase(writer);
        }

        public override void Deserialize(XmlReader reader, IBaseModel model)
        {
            CCheckBox cModel = (CCheckBox)model;

            base.Deserialize(reader, model);

            ReadDataBind(reader, (CDataBindControl)model);

            // A missing or empty Checked element leaves Checked unchanged. Text that is not true
            // or false after lowercasing makes bool.Parse throw FormatException.
            if (reader.ReadToFollowing("Checked"))
                if (!reader.IsEmptyElement)
                    cModel.Checked = bool.Parse(reader.ReadElementContentAsString().ToLower());
        }

        public override IBaseModel CreateInstance()
        {
            return new CCheckBox();
        }
    }
}
