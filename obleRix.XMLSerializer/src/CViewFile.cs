/*
 * Serializes a CViewFile as its inherited control fields, its data binding and the file's full
 * path, and rebuilds the FileInfo from that path when reading. A builder registers the serializer
 * under the CViewFile type name.
 */
using System.Xml;
using PortalBuilder.Model;
using System.IO;

namespace PortalBuilder.XMLSerializer
{
	public class CViewFileSerializer : CModelSerializer
	{
		public override void Serialize(CPortalXMLWriter writer, IBaseModel model)
		{
			CViewFile m = (CViewFile)model;

			WriteStartBase(writer, model);

			base.Serialize(writer, model);

			// The model must also be a CDataBindControl, or this cast throws.
			this.WriteDataBind(writer, (CDataBindControl)model);

			writer.WriteStartElement("File");

				// A null File produces an empty element, which Deserialize skips, leaving File
				// unchanged.
				if(m.File != null)
					writer.WriteValue(m.File.FullName);

			writer.WriteEndElement();

		    WriteEndBase(writer);
		}

		public override void Deserialize(XmlReader reader, IBaseModel model)
		{
			CViewFile m = (CViewFile)model;

			// The reading order must match Serialize: base fields first, then data binding, then
			// File.
			base.Deserialize(reader, model);

			this.ReadDataBind(reader, (CDataBindControl)model);

			if (reader.ReadToFollowing("File"))
			{
				// Because FullName was written, the rebuilt FileInfo points at the same absolute
				// path, and creating it does not require the file to exist.
				if (!reader.IsEmptyElement)
					m.File = new FileInfo(reader.ReadElementContentAsString());
			}


		}

        public override IBaseModel CreateInstance()
        {
            return new CViewFile();
        }

	}


    public class CViewFileSerializerBuilder : CModelSerializerBuilder
    {
        protected override string ModelType
        {
            get
            {
                return typeof(CViewFile).Name;
            }
        }

        protected override CModelSerializer Build()
        {
            return new CViewFileSerializer();
        }

        protected override CModelSerializer Build(object[] constructorValues)
        {
            return new CViewFileSerializer();
        }
    }
}
