/*
 * Writes one grid column's settings as XML child elements and reads them back into an existing
 * column object. Serialize emits the common fields in a fixed order, wraps each style in its own
 * element, and adds three source fields only for PBStringSourceGridColumn. Deserialize walks
 * forward with ReadToFollowing in that same order, so the two methods must change together.
 * CPortalGridViewSerializer calls it once per column.
 */
using System.Web.UI.WebControls;
using System.Xml;
using PortalBuilder.Base;
using PortalBuilder.Model;

namespace PortalBuilder.XMLSerializer
{
    internal class CGridColumnSerializer : CModelSerializer
    {
        public override void Serialize(CPortalXMLWriter writer, IBaseModel model)
        {
            // A model that is not a CGridCollumn or one of its subclasses makes this cast throw
            // InvalidCastException.
            CGridCollumn m = (CGridCollumn)model;

            this.WriteStartBase(writer, model);

            this.WriteFullElement(writer, "DataColumn", m.DataColumn);
            this.WriteFullElement(writer, "DataGroup", m.DataGroup);


            // The style is nested in a named wrapper so the reader can find HeaderStyle and
            // ItemStyle separately, since WriteTableItemStyle writes the contents of both.
            writer.WriteStartElement("HeaderStyle");

                this.WriteTableItemStyle(writer, m.HeaderStyle);

            writer.WriteEndElement();


            writer.WriteStartElement("ItemStyle");

                this.WriteTableItemStyle(writer, m.ItemStyle);

            writer.WriteEndElement();

            this.WriteFullElement(writer, "SortExpression", m.SortExpression);
            this.WriteFullElement(writer, "StringID", m.StringID);



            // Only PBStringSourceGridColumn carries these extra fields; for other column types
            // nothing follows StringID.
            if (m is PBStringSourceGridColumn)
            {
                this.WriteFullElement(writer, "SourceDataGroup", (m as PBStringSourceGridColumn).SourceDataGroup);
                this.WriteFullElement(writer, "SourceValueColumn", (m as PBStringSourceGridColumn).SourceValueColumn);
                this.WriteFullElement(writer, "SourceTextColumn", (m as PBStringSourceGridColumn).SourceTextColumn);
            }



            this.WriteEndBase(writer);
        }

        public override void Deserialize(XmlReader reader, IBaseModel model)
        {
            CGridCollumn m = (CGridCollumn)model;

            this.ReadStartBase(reader, model);

            // ReadToFollowing only moves forward, so each field must be looked up in the order
            // Serialize wrote it. An empty element such as <DataColumn/> leaves the property at
            // its current value.
            if (reader.ReadToFollowing("DataColumn"))
            {
                if (!reader.IsEmptyElement)
                    m.DataColumn = reader.ReadElementContentAsString();
            }

            if (reader.ReadToFollowing("DataGroup"))
            {
                if (!reader.IsEmptyElement)
                    m.DataGroup = reader.ReadElementContentAsString();
            }


            if (reader.ReadToFollowing("HeaderStyle"))
            {
                m.HeaderStyle = this.ReadTableItemStyle(reader);
            }


            if (reader.ReadToFollowing("ItemStyle"))
            {
                m.ItemStyle = this.ReadTableItemStyle(reader);
            }



            if (reader.ReadToFollowing("SortExpression"))
            {
                if (!reader.IsEmptyElement)
                    m.SortExpression = reader.ReadElementContentAsString();
            }

            if (reader.ReadToFollowing("StringID"))
            {
                if (!reader.IsEmptyElement)
                    m.StringID = reader.ReadElementContentAsString();
            }


            // The model's runtime type decides whether the three source fields are read, matching
            // the branch in Serialize.
            if (m is PBStringSourceGridColumn)
            {

                if (reader.ReadToFollowing("SourceDataGroup"))
                {
                    if (!reader.IsEmptyElement)
                        (m as PBStringSourceGridColumn).SourceDataGroup = reader.ReadElementContentAsString();
                }

                if (reader.ReadToFollowing("SourceValueColumn"))
                {
                    if (!reader.IsEmptyElement)
                        (m as PBStringSourceGridColumn).SourceValueColumn = reader.ReadElementContentAsString();
                }

                if (reader.ReadToFollowing("SourceTextColumn"))
                {
                    if (!reader.IsEmptyElement)
                        (m as PBStringSourceGridColumn).SourceTextColumn = reader.ReadElementContentAsString();
                }
            }
        }
    }
}
