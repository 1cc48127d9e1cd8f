/*
 * Converts a grid configured with row actions to and from XML. Serialize writes, inside the
 * model's element, the parent serializer's output followed by styles, flags, data keys, grid
 * columns, filter criteria, nested row actions, paging and a summary row. Deserialize reads the
 * same elements back with forward-only ReadToFollowing calls, so the two sides must keep the same
 * sequence. A shared CGridColumnSerializer handles the grid columns. Each row action gets its
 * serializer from the oXFactory, so the list can hold different action types.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Web.UI.WebControls;

using PortalBuilder.Base;
using PortalBuilder.Base.Factory;
using PortalBuilder.Model;

namespace PortalBuilder.XMLSerializer
{
    public class PortalGridViewRowActionsSerializer:CModelSerializer
    {
        public PortalGridViewRowActionsSerializer()
            : base()
        {

        }
        public override void Serialize(CPortalXMLWriter writer, IBaseModel model)
        {
            // The direct cast throws if model is any other type, before anything is written.
            PortalGridViewRowActions gridviewrowactions = (PortalGridViewRowActions)model;
            WriteStartBase(writer, model);
            base.Serialize(writer, model);
            // Each style is wrapped in its own named element so that Deserialize can find it by
            // name before handing the reader to ReadTableItemStyle.
            writer.WriteStartElement("AlternatingRowStyle");
            WriteTableItemStyle(writer, gridviewrowactions.AlternatingRowStyle);
            writer.WriteEndElement();
            WriteFullElement(writer, "AutoGenerateEditButton", gridviewrowactions.AutoGenerateEditButton);
            WriteFullElement(writer, "AutoGenerateSelectButton", gridviewrowactions.AutoGenerateSelectButton);
            WriteFullElement(writer, "CellPadding", gridviewrowactions.CellPadding);
            WriteFullElement(writer, "DataGroup", gridviewrowactions.DataGroup);
            // The wrapper is written even when DataKeyNames is null, giving an empty element that
            // Deserialize turns into a zero-length array rather than null.
            writer.WriteStartElement("DataKeyNames");
            if (gridviewrowactions.DataKeyNames != null)
            {
                foreach (string dataKey in gridviewrowactions.DataKeyNames)
                {
                    WriteFullElement(writer, "DataKey", dataKey);
                }
            }
            writer.WriteEndElement();

            // One column serializer is reused for every column; on read, each child's element
            // name, such as PBStringGridColumn, decides which column class is created.
            CGridColumnSerializer gridColumnSerializer = new CGridColumnSerializer();
            writer.WriteStartElement("GridColumns");
            foreach (CGridCollumn gridColumn in gridviewrowactions.GridColumns)
            {
                gridColumnSerializer.Serialize(writer, gridColumn);
            }
            writer.WriteEndElement();
            // Stored as the enum member's name, such as Both, which Enum.Parse maps back on read.
            WriteFullElement(writer, "GridLines", gridviewrowactions.GridLines.ToString());
            writer.WriteStartElement("HeaderStyle");
            WriteTableItemStyle(writer, gridviewrowactions.HeaderStyle);
            writer.WriteEndElement();
            WriteFullElement(writer, "SelectPage", gridviewrowactions.SelectPage);
            WriteFullElement(writer, "InsertPage", gridviewrowactions.InsertPage);
            writer.WriteStartElement("SelectFilter");
            // Each criterion becomes an Item element with four children in a fixed order that the
            // reader expects.
            foreach (var item in gridviewrowactions.SelectFilter.DBCriteriaItemsCollection)
            {
                writer.WriteStartElement("Item");
                WriteFullElement(writer, "ColumnName", item.ColumnName);
                WriteFullElement(writer, "Operator", item.Operator);
                WriteFullElement(writer, "Value", item.Value);
                WriteFullElement(writer, "ValueOperator", item.ValueOperator);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
            WriteFullElement(writer, "CanInsert", gridviewrowactions.CanInsert);
            writer.WriteStartElement("RowActions");

            foreach (var item in gridviewrowactions.RowActions)
            {
                // Each action's Type is the factory key here; the reader instead passes the child
                // element's name, so the two have to agree for a round trip.
                CModelSerializer serialier=oXFactory<CModelSerializer, CModelSerializerBuilder>.Factory.Create(item.Type);
                serialier.Serialize(writer, item);
            }

            writer.WriteEndElement();
            
            WriteFullElement(writer, "AllowPaging", gridviewrowactions.AllowPaging);
            WriteFullElement(writer, "PageSize", gridviewrowactions.PageSize);
            // SummaryRow nests a ColumnNames list followed by a Style element, the order its
            // reader relies on.
            writer.WriteStartElement("SummaryRow");
            writer.WriteStartElement("ColumnNames");
            foreach (string columnName in gridviewrowactions.SummaryRow.ColumnNames)
            {
                WriteFullElement(writer, "ColumnName", columnName);
            }
            writer.WriteEndElement();
            writer.WriteStartElement("Style");
            WriteTableItemStyle(writer, gridviewrowactions.SummaryRow.Style);
            writer.WriteEndElement();
            writer.WriteEndElement();

            WriteEndBase(writer);
        }


        public override void Deserialize(XmlReader reader, IBaseModel model)
        {
            PortalGridViewRowActions gridviewrowactions = (PortalGridViewRowActions)model;
            // Runs first, mirroring base.Serialize on the write side, before the field searches
            // below.
            base.Deserialize(reader, model);

            //AlternatingRowStyle
            if (reader.ReadToFollowing("AlternatingRowStyle"))
            {
                // No IsEmptyElement check here; the reader is left on the style element for
                // ReadTableItemStyle to handle.
                gridviewrowactions.AlternatingRowStyle = this.ReadTableItemStyle(reader);
            }
            //AutoGenerateEditButton
            if (reader.ReadToFollowing("AutoGenerateEditButton"))
            {
                // bool.Parse accepts "true" or "false" in any case but throws on "1" or "0", which
                // ReadElementContentAsBoolean would accept.
                if (!reader.IsEmptyElement) gridviewrowactions.AutoGenerateEditButton = bool.Parse(reader.ReadElementContentAsString().ToLower());
            }
            //AutoGenerateSelectButton
            if (reader.ReadToFollowing("AutoGenerateSelectButton"))
            {
                if (!reader.IsEmptyElement) gridviewrowactions.AutoGenerateSelectButton = bool.Parse(reader.ReadElementContentAsString().ToLower());
            }
            //CellPadding
            if (reader.ReadToFollowing("CellPadding"))
            {
                // Content that is not an integer makes this read throw instead of leaving the
                // current value.
                if (!reader.IsEmptyElement) gridviewrowactions.CellPadding = reader.ReadElementContentAsInt();
            }
            //DataGroup
            if (reader.ReadToFollowing("DataGroup"))
            {
                if (!reader.IsEmptyElement) gridviewrowactions.DataGroup = reader.ReadElementContentAsString();
            }
            //DataKeyNames
            if (reader.ReadToFollowing("DataKeyNames"))
            {
                // The subtree reader stops at the DataKeyNames end tag, so only DataKey children
                // inside it are collected, in document order.
                List<string> dataKeyNames = new List<string>();
                XmlReader subTree = reader.ReadSubtree();
                while (subTree.Read())
                {
                    if (subTree.NodeType == XmlNodeType.Element)
                    {
                        if (subTree.Name == "DataKey")
                        {
                            // ReadString returns the element's text and moves past it, so each
                            // DataKey is taken once.
                            dataKeyNames.Add(subTree.ReadString());
                        }
                    }
                }
                // The list is copied into a new array of exactly its size; two DataKey elements,
                // say Id and Code, give an array of length 2 holding them in that order.
                gridviewrowactions.DataKeyNames = new string[dataKeyNames.Count];
                for (int i = 0; i < dataKeyNames.Count; i++)
                {
                    gridviewrowactions.DataKeyNames[i] = dataKeyNames[i];
                }
            }

            //GridColumns
            if (reader.ReadToFollowing("GridColumns"))
            {
                CGridColumnSerializer gridColumnSerializer = new CGridColumnSerializer();
                XmlReader subTree = reader.ReadSubtree();
                while (subTree.Read())
                {
                    if (subTree.NodeType == XmlNodeType.Element)
                    {
                        // The subtree's first node is the GridColumns element itself, which is
                        // skipped so only its children pick a column class.
                        if (subTree.Name == "GridColumns" || subTree.Name == "") continue;
                        CGridCollumn gridColumn = null;
                        // Each known element name maps to one column class; any other name reaches
                        // the throw below, so a new column type needs its own branch here.
                        if (subTree.Name == "PBStringGridColumn")
                        {
                            gridColumn = new PBStringGridColumn();
                        }
                        else if (subTree.Name == "PBBooleanGridColumn")
                        {
                            gridColumn = new PBBooleanGridColumn();
                        }
                        else if (subTree.Name == "PBImageGridColumn")
                        {
                            gridColumn = new PBImageGridColumn();
                        }
                        else if (subTree.Name == "PBFileGridColumn")
                        {
                            gridColumn = new PBFileGridColumn();
                        }
                        else if (subTree.Name == "PBStringSourceGridColumn")
                        {
                            gridColumn = new PBStringSourceGridColumn();
                        }
                        if (gridColumn != null)
                        {
                            // The column is filled before being appended, so GridColumns keeps
                            // document order.
                            gridColumnSerializer.Deserialize(reader, gridColumn);
                            gridviewrowactions.GridColumns.Add(gridColumn);
                        }
                        else
                        {
                            throw new Exception("Unknown grid column: "+subTree.Name);
                        }
                    }
                }
            }

            //GridLines
            if (reader.ReadToFollowing("GridLines"))
            {
                // Enum.Parse here is case-sensitive and throws on a name that is not a GridLines
                // member.
                if (!reader.IsEmptyElement) gridviewrowactions.GridLines = (GridLines)Enum.Parse(typeof(GridLines), reader.ReadElementContentAsString());
            }

            //HeaderStyle
            if (reader.ReadToFollowing("HeaderStyle"))
            {
                gridviewrowactions.HeaderStyle = this.ReadTableItemStyle(reader);
            }

            //SelectPage
            if (reader.ReadToFollowing("SelectPage"))
            {
                if (!reader.IsEmptyElement) gridviewrowactions.SelectPage = reader.ReadElementContentAsString();
            }

            //InsertPage
            if (reader.ReadToFollowing("InsertPage"))
            {
                if (!reader.IsEmptyElement) gridviewrowactions.InsertPage = reader.ReadElementContentAsString();
            }

            //SelectFilter
            if (reader.ReadToFollowing("SelectFilter"))
            {
                // Searches inside the subtree cannot pass the SelectFilter end tag; every Item
                // found becomes a new criterion appended to the existing collection.
                XmlReader subTree = reader.ReadSubtree();
                while (subTree.Read())
                {
                    if (subTree.NodeType == XmlNodeType.Element)
                    {
                        if (subTree.Name == "Item")
                        {
                            DBCriteriaItem item = new DBCriteriaItem();
                            if (subTree.ReadToFollowing("ColumnName"))
                            {
                                if (!subTree.IsEmptyElement) item.ColumnName = subTree.ReadElementContentAsString();
                            }
                            if (subTree.ReadToFollowing("Operator"))
                            {
                                if (!subTree.IsEmptyElement) item.Operator = subTree.ReadElementContentAsString();
                            }
                            if (subTree.ReadToFollowing("Value"))
                            {
                                if (!subTree.IsEmptyElement) item.Value = subTree.ReadElementContentAsString();
                            }
                            if (subTree.ReadToFollowing("ValueOperator"))
                            {
                                if (!subTree.IsEmptyElement) item.ValueOperator = subTree.ReadElementContentAsString();
                            }
                            gridviewrowactions.SelectFilter.DBCriteriaItemsCollection.Add(item);
                        }
                    }
                }
            }

            //CanInsert
            if (reader.ReadToFollowing("CanInsert"))
            {
                // ReadElementContentAsBoolean takes only the xs:boolean forms "true", "false", "1"
                // or "0"; "True" would throw.
                if (!reader.IsEmptyElement) gridviewrowactions.CanInsert = reader.ReadElementContentAsBoolean();
            }

            //RowActions
            if (reader.ReadToFollowing("RowActions"))
            {
                XmlReader subTree = reader.ReadSubtree();
                while (subTree.Read())
                {
                    if (subTree.NodeType == XmlNodeType.Element)
                    {
                        // The wrapper element and nodes without a name are skipped; every other
                        // element is one row action.
                        if (subTree.Name == "RowActions" || subTree.Name == "") continue;

                        // The element name is the factory key, and the chosen serializer reads
                        // only a subtree limited to that element, so it cannot consume a sibling
                        // action.
                        string controlName = subTree.Name;
                        XmlReader subTreeReader = subTree.ReadSubtree();

                        CModelSerializer serialier=oXFactory<CModelSerializer, CModelSerializerBuilder>.Factory.Create(controlName);
                        // The serializer supplies the empty model through CreateInstance, which
                        // each row action serializer overrides for this purpose.
                        IPortalGridViewRowAction control = serialier.CreateInstance() as IPortalGridViewRowAction;
                        serialier.Deserialize(subTreeReader, control);
                        gridviewrowactions.RowActions.Add(control);


                    }
                }
            }

            //AllowPaging
            if (reader.ReadToFollowing("AllowPaging"))
            {
                if (!reader.IsEmptyElement) gridviewrowactions.AllowPaging = reader.ReadElementContentAsBoolean();
            }

            //PageSize
            if (reader.ReadToFollowing("PageSize"))
            {
                if (!reader.IsEmptyElement) gridviewrowactions.PageSize = reader.ReadElementContentAsInt();
            }
            //SummaryRow
            if (reader.ReadToFollowing("SummaryRow"))
            {
                // An empty <SummaryRow/> is skipped entirely, leaving the existing column names
                // and style unchanged.
                if (!reader.IsEmptyElement)
                {
                    if (reader.ReadToFollowing("ColumnNames"))
                    {
                        if (!reader.IsEmptyElement)
                        {
                            XmlReader subTree = reader.ReadSubtree();
                            while (subTree.Read())
                            {
                                if (subTree.NodeType == XmlNodeType.Element)
                                {
                                    if (subTree.Name == "ColumnName")
                                    {
                                        // Names are added to the existing list, not replacing it.
                                        gridviewrowactions.SummaryRow.ColumnNames.Add(subTree.ReadString());
                                    }
                                }
                            }
                        }
                    }
                    //SummaryRow Style
                    if (reader.ReadToFollowing("Style"))
                    {
                        // The Style search follows ColumnNames, matching the order in which
                        // SummaryRow is written.
                        gridviewrowactions.SummaryRow.Style = this.ReadTableItemStyle(reader);
                    }
                }

            }
        }

        /// <summary>
        /// Returns a new, empty grid for callers to pass into Deserialize.
        /// </summary>
        public override IBaseModel CreateInstance()
        {
            return new PortalGridViewRowActions();
        }
    }
}
