/*
 * Serializes a CViewImage as its inherited control fields, its data binding and the image file's
 * full path, and rebuilds the FileInfo from that path when reading. A builder registers the
 * serializer under the CViewImage type name.
 */
using System.Xml;
using PortalBuilder.Model;
using System.IO;

namespace PortalBuilder.XMLSerializer
{
	public class CViewImageSerializer : CModelSerializer
	{
		public override void Serialize(CPortalXMLWriter writer, IBaseModel model)
		{
			CViewImage m = (CViewImage)model;

			WriteStartBase(writer, model);


				base.Serialize(writer, model);

				// The model must also be a CDataBindControl, or this cast throws.
				this.WriteDataBind(writer, (CDataBindControl)model);

				writer.WriteStartElement("Image");

					// FullName is an absolute path. A null Image produces an empty element, which
					// Deserialize skips, leaving Image unchanged.
					if(m.Image != null)
						writer.WriteValue(m.Image.FullName);

				writer.WriteEndElement();


			WriteEndBase(writer);
		}

		public override void Deserialize(XmlReader reader, IBaseModel model)
		{
			CViewImage m = (CViewImage)model;

			// The reading order must match Serialize: base fields first, then data binding, then
			// Image.
			base.Deserialize(reader, model);

			this.ReadDataBind(reader, (CDataBindControl)model);

			if (reader.ReadToFollowing("Image"))
			{
				if (!reader.IsEmptyElement)
					m.Image = new FileInfo(reader.ReadElementContentAsString());
			}


		}

        public override IBaseModel CreateInstance()
        {
            return new CViewImage();
        }

	}


    public class CViewImageSerializerBuilder : CModelSerializerBuilder
    {
        protected override string ModelType
        {
            get
            {
                return typeof(CViewImage).Name;
            }
        }

        protected override CModelSerializer Build()
        {
            return new CViewImageSerializer();
        }

        /// <summary>
        /// constructorValues are ignored, and both overloads return the same kind of serializer.
        /// </summary>
        protected override CModelSerializer Build(object[] constructorValues)
        {
            return new CViewImageSerializer();
        }
    }
}
