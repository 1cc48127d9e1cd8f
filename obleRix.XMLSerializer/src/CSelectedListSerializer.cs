/*
 * Converts a CSelectedList model to XML and back. After the base wrapper, base fields and
 * data-binding data, it writes the list items, the selected item, SourceDataGroup,
 * SourceDataColumn and IsBind. Deserialize reads these in the same order through forward-only
 * ReadToFollowing calls, so reordering one side requires reordering the other.
 */
using System;
using System.Drawing.Design;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;

using PortalBuilder.Model;

namespace PortalBuilder.XMLSerializer
{
    public class CSelectedListSerializer : CModelSerializer
    {
        public CSelectedListSerializer()
            : base()
        {

        }

        public override void Serialize(CPortalXMLWriter writer, IBaseModel model  )
        {
            CSelectedList cModel = (CSelectedList)model;

            WriteStartBase(writer, model);

            base.Serialize(writer, model);

            WriteDataBind(writer, (CDataBindControl)model);

            // Each ListItem of ItemCollection is written as a child via WriteListItem. An empty
            // collection gives an empty element.
            writer.WriteStartElement("ItemCollection");

            foreach (ListItem item in cModel.ItemCollection)
                WriteListItem(writer, item);

            writer.WriteEndElement();

            // At most one ListItem is written here. A null SelectedItem yields an empty element,
            // which the read side skips.
            writer.WriteStartElement("SelectedItem");

            if (cModel.SelectedItem != null)
                WriteListItem(writer, cModel.SelectedItem);
            
            writer.WriteEndElement();

            writer.WriteStartElement("SourceDataGroup");
            writer.WriteValue(cModel.SourceDataGroup);
            writer.WriteEndElement();

            writer.WriteStartElement("SourceDataColumn");
            writer.WriteValue(cModel.SourceDataColumn);
            writer.WriteEndElement();

            writer.WriteStartElement("IsBind");
            writer.WriteValue(cModel.IsBind);
            writer.WriteEndElement();            

            WriteEndBase(writer);
        }

        public override void Deserialize(XmlReader reader, IBaseModel model)
        {
            CSelectedList cModel = (CSelectedList)model;

            base.Deserialize(reader, model);

            ReadDataBind(reader, (CDataBindControl)model);

            if (reader.ReadToFollowing("ItemCollection"))
            {
                // ReadSubtree limits this loop to ItemCollection, so the ListItem under
                // SelectedItem is not mistaken for a collection entry.
                XmlReader RDItems = reader.ReadSubtree();

                while (RDItems.Read())
                {
                    if (RDItems.NodeType == XmlNodeType.Element)
                    {
                        if (RDItems.Name == "ListItem")
                        {
                            ListItem item = ReadListItem(RDItems);
                            // Read items are appended, so any items already in ItemCollection are
                            // kept alongside them.
                            cModel.ItemCollection.Add(item);
                        }
                    }
                }

                // After Close, the outer reader sits at the end of ItemCollection and the next
                // search continues from there.
                RDItems.Close();
            }

            if (reader.ReadToFollowing("SelectedItem"))
            {
                if (!reader.IsEmptyElement)
                {
                    // ReadListItem gets the main reader positioned on the single ListItem inside
                    // SelectedItem.
                    if (reader.ReadToFollowing("ListItem"))
                    {
                        cModel.SelectedItem = ReadListItem(reader);
                    }
                }
            }

            if (reader.ReadToFollowing("SourceDataGroup"))
                if (!reader.IsEmptyElement)
                    cModel.SourceDataGroup = reader.ReadElementContentAsString();

            if (reader.ReadToFollowing("SourceDataColumn"))
                    if (!reader.IsEmptyElement)
                        cModel.SourceDataColumn = reader.ReadElementContentAsString();

            // IsBind is the last element read. Non-boolean text throws FormatException from
            // bool.Parse, while an empty or missing element leaves IsBind unchanged.
            if (reader.ReadToFollowing("IsBind"))
                if (!reader.IsEmptyElement)
                    cModel.IsBind = bool.Parse(reader.ReadElementContentAsString().ToLower());

        }

        public override IBaseModel CreateInstance()
        {
            return new CSelectedList();
        }
    }
}
