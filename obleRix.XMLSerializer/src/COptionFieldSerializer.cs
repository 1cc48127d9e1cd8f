/*
 * Converts a COptionField model to XML and back. Serialize writes the base wrapper and fields, the
 * data-binding data, the list items, the selected item, four data-source settings and the filter
 * criteria. Deserialize must read them in that same order, because every lookup uses
 * ReadToFollowing, which only moves forward. Collections read back are appended to what the model
 * already holds.
 */
using System;
using System.Drawing.Design;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;

using PortalBuilder.Model;

namespace PortalBuilder.XMLSerializer
{
    public class COptionFieldSerializer : CModelSerializer
    {
        public COptionFieldSerializer()
            : base()
        {

        }

        public override void Serialize(CPortalXMLWriter writer, IBaseModel model  )
        {
            COptionField cModel = (COptionField)model;

            WriteStartBase(writer, model);

            base.Serialize(writer, model);

            WriteDataBind(writer, (CDataBindControl)model);

            // Each ListItem in ItemCollection becomes one child element via WriteListItem. An
            // empty collection still produces an empty ItemCollection element, which simply yields
            // no items when read.
            writer.WriteStartElement("ItemCollection");

            foreach (ListItem item in cModel.ItemCollection)
                WriteListItem(writer, item);

            writer.WriteEndElement();

            // SelectedItem holds at most one list item. With none selected, the element is empty
            // and the read side leaves SelectedItem unchanged.
            writer.WriteStartElement("SelectedItem");

            if (cModel.SelectedItem != null)
                WriteListItem(writer, cModel.SelectedItem);
            
            writer.WriteEndElement();

            writer.WriteStartElement("SourceDataGroup");
            writer.WriteValue(cModel.SourceDataGroup);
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

            writer.WriteStartElement("SelectFilter");

            // Each DBCriteriaItem of SourceDataFilter becomes an Item element with four fields in
            // a fixed order: ColumnName, Operator, Value, ValueOperator. Deserialize relies on
            // that order.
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
            COptionField cModel = (COptionField)model;

            base.Deserialize(reader, model);

            ReadDataBind(reader, (CDataBindControl)model);

            if (reader.ReadToFollowing("ItemCollection"))
            {
                // ReadSubtree confines the loop to the ItemCollection element. This keeps ListItem
                // elements appearing later, such as the one under SelectedItem, from being taken
                // as collection items.
                XmlReader RDItems = reader.ReadSubtree();

                while (RDItems.Read())
                {
                    if (RDItems.NodeType == XmlNodeType.Element)
                    {
                        if (RDItems.Name == "ListItem")
                        {
                            ListItem item = ReadListItem(RDItems);
                            // Items are added without clearing ItemCollection first. For example,
                            // two existing items plus three read gives five.
                            cModel.ItemCollection.Add(item);
                        }
                    }
                }

                // Closing the subtree reader leaves the outer reader at the end of ItemCollection,
                // so the next search starts after the collection.
                RDItems.Close();
            }

            if (reader.ReadToFollowing("SelectedItem"))
            {
                if (!reader.IsEmptyElement)
                {
                    // ReadListItem receives the main reader positioned on the single ListItem
                    // written inside SelectedItem.
                    if (reader.ReadToFollowing("ListItem"))
                    {
                        cModel.SelectedItem = ReadListItem(reader);
                    }
                }
            }

            if (reader.ReadToFollowing("SourceDataGroup"))
                if (!reader.IsEmptyElement)
                    cModel.SourceDataGroup = reader.ReadElementContentAsString();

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
                // As with ItemCollection, the subtree reader keeps the scan within SelectFilter,
                // and each Item element yields one new DBCriteriaItem.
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

                            // ReadToFollowing compares names exactly, so searching for Value does
                            // not stop on ValueOperator.
                            if (RDItems.ReadToFollowing("Value"))
                                if (!RDItems.IsEmptyElement)
                                    cri.Value = RDItems.ReadElementContentAsString();

                            if (RDItems.ReadToFollowing("ValueOperator"))
                                if (!RDItems.IsEmptyElement)
                                    cri.ValueOperator = RDItems.ReadElementContentAsString();

                            // Criteria are appended to the existing DBCriteriaItemsCollection
                            // rather than replacing it.
                            cModel.SourceDataFilter.DBCriteriaItemsCollection.Add(cri);
                        }
                    }
                }
            }
        }

        public override IBaseModel CreateInstance()
        {
            return new COptionField();
        }
    }
}
