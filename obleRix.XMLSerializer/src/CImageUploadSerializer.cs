/*
 * Serializes a CImageUpload model to XML and back. The order is the base wrapper and fields, the
 * data-binding data, then an Image element with the image file's full path. Deserialize reads in
 * the same order because ReadToFollowing never moves backward.
 */
using System.Xml;

using PortalBuilder.Model;

namespace PortalBuilder.XMLSerializer
{
    public class CImageUploadSerializer : CModelSerializer
    {
        public CImageUploadSerializer()
            : base()
        {

        }

        public override void Serialize(CPortalXMLWriter writer, IBaseModel model  )
        {
            CImageUpload cModel = (CImageUpload)model;

            WriteStartBase(writer, model);

            base.Serialize(writer, model);

            WriteDataBind(writer, (CDataBindControl)model);

            writer.WriteStartElement("Image");
            // A null Image produces an empty <Image /> element. On reading, IsEmptyElement is true
            // and Image keeps its current value.
            if (cModel.Image != null)
                writer.WriteValue(cModel.Image.FullName);
            writer.WriteEndElement();

            WriteEndBase(writer);
        }

        public override void Deserialize(XmlReader reader, IBaseModel model)
        {
            CImageUpload cModel = (CImageUpload)model;

            base.Deserialize(reader, model);

            ReadDataBind(reader, (CDataBindControl)model);

            // The stored path text is turned back into a new FileInfo.
            if (reader.ReadToFollowing("Image"))
                if (!reader.IsEmptyElement)
                    cModel.Image = new System.IO.FileInfo(reader.ReadElementContentAsString());

        }

        public override IBaseModel CreateInstance()
        {
            return new CImageUpload();
        }
    }
}
