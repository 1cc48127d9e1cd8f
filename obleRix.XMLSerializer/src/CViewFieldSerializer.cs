/*
 * Serializes models that implement IViewField, writing the base wrapper and fields, the
 * data-binding data, then IsBind, SourceDataGroup, SourceTextColumn and SourceValueColumn in that
 * order. Deserialize reads the same four elements in the same order through forward-only
 * ReadToFollowing calls. The model must also be a CDataBindControl for the data-binding casts.
 * CreateInstance always produces a CViewField.
 */
using System;
using System.Drawing.Design;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;

using PortalBuilder.Model;

namespace PortalBuilder.XMLSerializer
{
    public class CViewFieldSerializer : CModelSerializer
    {
        public CViewFieldSerializer()
            : base()
        {

        }

        public override void Serialize(CPortalXMLWriter writer, IBaseModel model  )
        {
            // The as cast gives null when the model does not implement IViewField, and the first
            // property access below then throws NullReferenceException.
            IViewField viewmodel = model as IViewField;

            WriteStartBase(writer, model);

            base.Serialize(writer, model);

            WriteDataBind(writer, (CDataBindControl)model);

            // Here IsBind comes before SourceDataGroup, and Deserialize searches for them in this
            // order.
            writer.WriteStartElement("IsBind");
            writer.WriteValue(viewmodel.IsBind);
            writer.WriteEndElement();

            writer.WriteStartElement("SourceDataGroup");
            writer.WriteValue(viewmodel.SourceDataGroup);
            writer.WriteEndElement();

            writer.WriteStartElement("SourceTextColumn");
            writer.WriteValue(viewmodel.SourceTextColumn);
            writer.WriteEndElement();

            writer.WriteStartElement("SourceValueColumn");
            writer.WriteValue(viewmodel.SourceValueColumn);
            writer.WriteEndElement();
                       
            WriteEndBase(writer);
        }

        public override void Deserialize(XmlReader reader, IBaseModel model)
        {
            IViewField viewmodel = model as IViewField;

            base.Deserialize(reader, model);

            ReadDataBind(reader, (CDataBindControl)model);

            // The text is lowercased before bool.Parse, so a value that is not true or false
            // throws FormatException. An empty or missing element leaves IsBind unchanged.
            if (reader.ReadToFollowing("IsBind"))
                if (!reader.IsEmptyElement)
                    viewmodel.IsBind = bool.Parse(reader.ReadElementContentAsString().ToLower());

            if (reader.ReadToFollowing("SourceDataGroup"))
                if (!reader.IsEmptyElement)
                    viewmodel.SourceDataGroup = reader.ReadElementContentAsString();

            if (reader.ReadToFollowing("SourceTextColumn"))
                if (!reader.IsEmptyElement)
                    viewmodel.SourceTextColumn = reader.ReadElementContentAsString();

            if (reader.ReadToFollowing("SourceValueColumn"))
                if (!reader.IsEmptyElement)
                    viewmodel.SourceValueColumn = reader.ReadElementContentAsString();            
        }

        public override IBaseModel CreateInstance()
        {
            return new CViewField();
        }
    }
}
