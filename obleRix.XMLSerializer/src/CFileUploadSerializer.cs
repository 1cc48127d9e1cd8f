/*
 * Serializes a CFileUpload model to XML and back. The order is the base wrapper and fields, the
 * data-binding data, then a File element carrying the file's full path. Reading follows the
 * writing order, since each ReadToFollowing call only advances the reader.
 */
using System.Xml;

using PortalBuilder.Model;

namespace PortalBuilder.XMLSerializer
{
    public class CFileUploadSerializer : CModelSerializer
    {
        public CFileUploadSerializer()
            : base()
        {

        }

        public override void Serialize(CPortalXMLWriter writer, IBaseModel model  )
        {
            CFileUpload cModel = (CFileUpload)model;

            WriteStartBase(writer, model);

            base.Serialize(writer, model);

            WriteDataBind(writer, (CDataBindControl)model);

            writer.WriteStartElement("File");
            // With no file, the element gets no content, and XmlWriter emits it as <File />.
            // Deserialize then sees IsEmptyElement and leaves File as it was.
            if (cModel.File != null)
                writer.WriteValue(cModel.File.FullName);
            writer.WriteEndElement();

            WriteEndBase(writer);
        }

        public override void Deserialize(XmlReader reader, IBaseModel model)
        {
            CFileUpload cModel = (CFileUpload)model;

            base.Deserialize(reader, model);

            ReadDataBind(reader, (CDataBindControl)model);

            // Only the path text is stored, so the model gets a new FileInfo built from that path.
            if (reader.ReadToFollowing("File"))
                if (!reader.IsEmptyElement)
                    cModel.File = new System.IO.FileInfo(reader.ReadElementContentAsString());

        }

        public override IBaseModel CreateInstance()
        {
            return new CFileUpload();
        }
    }
}
