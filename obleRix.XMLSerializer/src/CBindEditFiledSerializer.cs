/*
 * Writes a bindable edit field model to XML and reads it back. Serialize emits the base model
 * data, the data-binding block, then IsBind, SourceDataGroup, SourceTextColumn and
 * SourceValueColumn, and Deserialize reads the same pieces in the same order. Each field is found
 * with ReadToFollowing, which only searches forward, so the read order has to match the write
 * order. CreateInstance supplies an empty model for the caller to fill.
 */
using System;
using PortalBuilder.Model;
using PortalBuilder.Base;
using System.Xml;

namespace PortalBuilder.XMLSerializer
{
    public class CBindEditFiledSerializer : CModelSerializer
    {
        public CBindEditFiledSerializer()
            : base()
        {
        }

        public override void Serialize(CPortalXMLWriter writer, IBaseModel model)
		{
			CBindEditFiled control = (CBindEditFiled)model;
			WriteStartBase(writer, model);
			base.Serialize(writer, model);
			WriteDataBind(writer, (CDataBindControl)model);
			writer.WriteStartElement("IsBind");
			writer.WriteValue(control.IsBind);
			writer.WriteEndElement();
			writer.WriteStartElement("SourceDataGroup");
			writer.WriteValue(control.SourceDataGroup);
			writer.WriteEndElement();
			writer.WriteStartElement("SourceTextColumn");
			writer.WriteValue(control.SourceTextColumn);
			writer.WriteEndElement();
			writer.WriteStartElement("SourceValueColumn");
			writer.WriteValue(control.SourceValueColumn);
			writer.WriteEndElement();
			WriteEndBase(writer);
        }

        public override void Deserialize(XmlReader reader, IBaseModel model)
		{
			CBindEditFiled control = (CBindEditFiled)model;
			base.Deserialize(reader, model);

            ReadDataBind(reader, (CDataBindControl)model);
			

			// An empty IsBind element leaves IsBind unchanged. Otherwise the text is lowercased
			// and parsed, so "True" gives true, and text other than true or false makes bool.Parse
			// throw.
			if (reader.ReadToFollowing("IsBind"))
			{
				if (!reader.IsEmptyElement)
					control.IsBind = bool.Parse(reader.ReadElementContentAsString().ToLower());
			}

			if (reader.ReadToFollowing("SourceDataGroup"))
			{
				if (!reader.IsEmptyElement)
					control.SourceDataGroup = reader.ReadElementContentAsString();
			}

			if (reader.ReadToFollowing("SourceTextColumn"))
			{
				if (!reader.IsEmptyElement)
					control.SourceTextColumn = reader.ReadElementContentAsString();
			}

			if (reader.ReadToFollowing("SourceValueColumn"))
			{
				if (!reader.IsEmptyElement)
					control.SourceValueColumn = reader.ReadElementContentAsString();
			}
		}
        public override IBaseModel CreateInstance()
        {
            return new CBindEditFiled();
        }

    }
}
