/*
 * Converts a CSelectedBox model to XML and back. The order is the base wrapper and fields,
 * data-binding data, ItemCollection, SelectedItem, SourceDataGroup, SourceDataColumn, IsBind,
 * SourceTextColumn, SourceValueColumn and SelectFilter. Deserialize walks the same sequence with
 * forward-only ReadToFollowing calls, so the two methods must stay in step whenever an element is
 * added or moved. Collections read back are added to the model's existing ones.
 */
using System;
using System.Drawing.Design;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;

using PortalBuilder.Model;

namespace PortalBuilder.XMLSerializer
{
    public class CSelectedBoxSerializer : CModelSerializer
    {
        public CSelectedBoxSerializer()
            : base()
        {

        }

        public override void Serialize(CPortalXMLWriter writer, IBaseModel model  )
        {
            CSelectedBox cModel = (CSelectedBox)model;

            WriteStartBase(writer, model);

            base.Serialize(writer, model);

            WriteDataBind(writer, (CDataBindControl)model);

            // Each entry of ItemCollection is written as a ListItem child through WriteListItem.
            // With no entries, the element is still written, just empty.
            writer.WriteStartElement("ItemCollection");

            foreach (ListItem item in cModel.ItemCollection)
                WriteListItem(writer, item);

            writer.WriteEndElement();

            // Only one ListItem at most goes here. A null SelectedItem leaves the element empty,
            // and reading it back leaves SelectedItem untouched.
            writer.WriteStartElement("SelectedItem");

            if (cModel.SelectedItem != null)
                WriteListItem(writer, cModel.SelectedItem);
            
            writer.WriteEndElement();

            writer.WriteStartElement("SourceDataGroup");
            writer.WriteValue(cModel.SourceDataGroup);
            writer.WriteEndElement();

            // SourceDataColumn sits between SourceDataGroup and IsBind, and Deserialize looks for
            // it in exactly that position.
            writer.WriteStartElement("SourceDataColumn");
            writer.WriteValue(cModel.SourceDataColumn);
            writer.WriteEndElement();

            writer.WriteStartElement("IsBind");
            writer.WriteValue(cModel.IsBind);
            writer.WriteEndElement();            

            writer.WriteStartElement("SourceTextColumn");
            writer.WriteValue(cModel.SourceTextColumn);
            writer.WriteEndElement();

            writer.WriteStartElement("SourceValueColumn");
            writer.WriteValue(cModel.SourceValueColumn);
            writer.WriteEndElement();

            // Each filter criterion becomes an Item element whose four children are always written
            // in the order ColumnName, Operator, Value, ValueOperator.
            writer.WriteStartElement("SelectFilter");

            foreach (PortalBuilder.Base.DBCriteriaItem cri in cModel.SourceDataFilter.DBCriteriaItemsCollection)
            {
                writer.WriteStartElement("Item");

                WriteFullElement(writer, "ColumnName", cri.ColumnName);
                WriteFullElement(writer, "Operator", cri.Operator);
                WriteFullElement(writer, "Value", cri.Value);
                WriteFullElement(writer, "ValueOperator", cri.ValueOperator);

                writer.WriteEndElement();
            }

            writer.WriteEndElement();

            WriteEndBase(writer);
        }

        public override void Deserialize(XmlReader reader, IBaseModel model)
        {
            CSelectedBox cModel = (CSelectedBox)model;

            base.Deserialize(reader, model);

            ReadDataBind(reader, (CDataBindControl)model);

            if (reader.ReadToFollowing("ItemCollection"))
            {
                // The subtree reader stops at the end of ItemCollection, so the ListItem nested
                // under SelectedItem further on is not added to the collection.
                XmlReader RDItems = reader.ReadSubtree();

                while (RDItems.Read())
                {
                    if (RDItems.NodeType == XmlNodeType.Element)
                    {
                        if (RDItems.Name == "ListItem")
                        {
                            ListItem item = ReadListItem(RDItems);
                            // Appends rather than replaces. A model that already had three items
                            // and reads two more ends up with five.
                            cModel.ItemCollection.Add(item);
                        }
                    }
                }

                // Closing the subtree puts the outer reader on ItemCollection's end tag, so the
                // SelectedItem search begins after it.
                RDItems.Close();
            }

            if (reader.ReadToFollowing("SelectedItem"))
            {
                if (!reader.IsEmptyElement)
                {
                    // Inside a non-empty SelectedItem, the first following ListItem is the one
                    // Serialize wrote there, and ReadListItem is handed the main reader on that
                    // element.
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

            if (reader.ReadToFollowing("IsBind"))
                if (!reader.IsEmptyElement)
                    cModel.IsBind = bool.Parse(reader.ReadElementContentAsString().ToLower());

            if (reader.ReadToFollowing("SourceTextColumn"))
                    if (!reader.IsEmptyElement)
                        cModel.SourceTextColumn = reader.ReadElementContentAsString();

            if (reader.ReadToFollowing("SourceValueColumn"))
                if (!reader.IsEmptyElement)
                    cModel.SourceValueColumn = reader.ReadElementContentAsString();

            if (reader.ReadToFollowing("SelectFilter"))
            {
                // Confined to SelectFilter, this loop builds one DBCriteriaItem per Item element.
                XmlReader RDItems = reader.ReadSubtree();

                while (RDItems.Read())
                {
                    if (RDItems.NodeType == XmlNodeType.Element)
                    {
                        if (RDItems.Name == "Item")
                        {
                            PortalBuilder.Base.DBCriteriaItem cri = new PortalBuilder.Base.DBCriteriaItem();

                            if (RDItems.ReadToFollowing("ColumnName"))
                                if (!RDItems.IsEmptyElement)
                                    cri.ColumnName = RDItems.ReadElementContentAsString();

                            if (RDItems.ReadToFollowing("Operator"))
                                if (!RDItems.IsEmptyElement)
                                    cri.Operator = RDItems.ReadElementContentAsString();

                            // Name matching is exact, so this search for Value skips nothing and
                            // does not match ValueOperator.
                            if (RDItems.ReadToFollowing("Value"))
                                if (!RDItems.IsEmptyElement)
                                    cri.Value = RDItems.ReadElementContentAsString();

                            if (RDItems.ReadToFollowing("ValueOperator"))
                                if (!RDItems.IsEmptyElement)
                                    cri.ValueOperator = RDItems.ReadElementContentAsString();

                            // Each criterion is added to the filter's existing collection, so
                            // earlier criteria stay in place.
                            cModel.SourceDataFilter.DBCriteriaItemsCollection.Add(cri);
                        }
                    }
                }
            }
        }

        public override IBaseModel CreateInstance()
        {
            return new CSelectedBox();
        }
    }
}
