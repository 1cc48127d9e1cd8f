/*
 * Writes a data-group filter to XML and reads it back. A filter holds a name, a data group and a
 * list of items; each item has a role id and a list of criteria, and each criterion has a column
 * name, operator, value and value operator. Serialize nests these as Filter, DGFilterItem,
 * Criteria and DBCriteriaItem. Deserialize walks the same nesting with one subtree reader per list
 * level, rebuilding DGFilterItem and DBCriteriaItem objects and appending them to the model's
 * collections.
 */
using PortalBuilder.Model;
using PortalBuilder.Base;
using System.Xml;
namespace PortalBuilder.XMLSerializer
{
    class CDGFilterSerializer : CModelSerializer
    {
        public CDGFilterSerializer()
            : base()
        {

        }

        public override void Serialize(CPortalXMLWriter writer, IBaseModel model)
        {
            DGFilter m = (DGFilter)model;

            WriteStartBase(writer, model);
            base.Serialize(writer,model);

            WriteFullElement(writer,"FilterName",m.FilterName);
            WriteFullElement(writer,"DataGroup",m.DataGroup);

            // The Filter wrapper is written even when the list has no items, so a filter with no
            // items still produces a Filter element.
            writer.WriteStartElement("Filter");
            foreach (IDGFilterItem item in m.Filter)
            {
                writer.WriteStartElement("DGFilterItem");
                // Each item's base header sits inside its DGFilterItem wrapper. The matching
                // WriteEndBase comes after the Criteria list and before the wrapper is closed.
                WriteStartBase(writer, item);
                WriteFullElement(writer,"RoleID",item.RoleID);

                writer.WriteStartElement("Criteria");
                // Criteria are written in the order of DBCriteriaItemsCollection, and Deserialize
                // appends them in document order, so their order survives a round trip.
                foreach (DBCriteriaItem dbItem in item.Criteria.DBCriteriaItemsCollection)
                {
                    writer.WriteStartElement("DBCriteriaItem");
                    WriteFullElement(writer,"ColumnName",dbItem.ColumnName);
                    WriteFullElement(writer,"Operator",dbItem.Operator);
                    WriteFullElement(writer,"Value",dbItem.Value);
                    WriteFullElement(writer,"ValueOperator",dbItem.ValueOperator);
                    writer.WriteEndElement();

                }
                writer.WriteEndElement();

                WriteEndBase(writer);

                writer.WriteEndElement();
            }

            writer.WriteEndElement();
            WriteEndBase(writer);



        }
        public override void Deserialize(XmlReader reader, IBaseModel model)
        {
            DGFilter m =(DGFilter) model;
            base.Deserialize(reader, model);
            
            if (reader.ReadToFollowing("FilterName"))
            {
                if (!reader.IsEmptyElement)
                    m.FilterName = reader.ReadElementContentAsString();
            }

            if (reader.ReadToFollowing("DataGroup"))
            {
                if (!reader.IsEmptyElement)
                    m.DataGroup= reader.ReadElementContentAsString();
            }

            // A Filter element with no content is left alone, so the model's Filter collection
            // gets no new items.
            if (reader.ReadToFollowing("Filter"))
            {
                if (!reader.IsEmptyElement)
                {
                    // ReadSubtree confines the scan to the Filter element. Closing it in finally
                    // leaves the outer reader on the Filter end tag, so any later read on reader
                    // starts after the filter.
                    XmlReader filtReader = reader.ReadSubtree();

                    try
                    {
                        while (filtReader.Read())
                        {

                            // Matches DGFilterItem start tags only, so the end tag does not
                            // start a new item.
                            if (filtReader.NodeType == XmlNodeType.Element && filtReader.Name == "DGFilterItem")
                            {
                                IDGFilterItem item = new DGFilterItem();
                                // Called at the point where Serialize wrote WriteStartBase for the
                                // item, before RoleID.
                                ReadStartBase(filtReader, item);

                                // RoleID is read as an integer. An empty RoleID element leaves the
                                // value the new DGFilterItem started with, while non-numeric text
                                // makes ReadElementContentAsInt throw.
                                if (filtReader.ReadToFollowing("RoleID"))
                                {
                                    if (!filtReader.IsEmptyElement)
                                        item.RoleID =  filtReader.ReadElementContentAsInt();
                                }

                                if (filtReader.ReadToFollowing("Criteria"))
                                {
                                    if (!filtReader.IsEmptyElement)
                                    {
                                        // A nested subtree reader bounds the criteria scan to this
                                        // item's Criteria element. Once it is closed, filtReader
                                        // sits on the Criteria end tag, and its next Read
                                        // continues toward the item's end and the next
                                        // DGFilterItem.
                                        XmlReader itemsreader = filtReader.ReadSubtree();
                                        try
                                        {
                                            while (itemsreader.Read())
                                            {
                                                if (itemsreader.NodeType == XmlNodeType.Element && itemsreader.Name == "DBCriteriaItem")
                                                {
                                                    DBCriteriaItem dbCriteriItem = new DBCriteriaItem();
                                                    // The fields of a criterion are looked up forward in
                                                    // the order they were written: ColumnName, Operator,
                                                    // Value, ValueOperator. An empty element leaves that
                                                    // field as the new DBCriteriaItem had it.
                                                    if (itemsreader.ReadToFollowing("ColumnName"))
                                                    {
                                                        if (!itemsreader.IsEmptyElement)
                                                            dbCriteriItem.ColumnName = itemsreader.ReadElementContentAsString();
                                                    }

                                                    if (itemsreader.ReadToFollowing("Operator"))
                                                    {
                                                        if (!itemsreader.IsEmptyElement)
                                                            dbCriteriItem.Operator = itemsreader.ReadElementContentAsString();
                                                    }
                                                    if (itemsreader.ReadToFollowing("Value"))
                                                    {
                                                        if (!itemsreader.IsEmptyElement)
                                                            dbCriteriItem.Value = itemsreader.ReadElementContentAsString();
                                                    }
                                                    if (itemsreader.ReadToFollowing("ValueOperator"))
                                                    {
                                                        if (!itemsreader.IsEmptyElement)
                                                            dbCriteriItem.ValueOperator = itemsreader.ReadElementContentAsString();
                                                    }

                                                    // The criterion is added even when some of its
                                                    // fields were empty, so each DBCriteriaItem element
                                                    // reached yields one collection entry.
                                                    item.Criteria.DBCriteriaItemsCollection.Add(dbCriteriItem);
                                                }
                                            }
                                        }
                                        finally
                                        {
                                            if (itemsreader != null)
                                                itemsreader.Close();
                                        }
                                    }
                                }

                                // The item is appended after its criteria are read, whether or not
                                // a Criteria element was found.
                                m.Filter.Add(item);
                            }

                        }
                    }
                    finally
                    {
                        if (filtReader != null) 
                            filtReader.Close();
                    }
                }

            }
		}
        /// <summary>
        /// Returns an empty DGFilter for Deserialize to fill.
        /// </summary>
        public override IBaseModel CreateInstance()
        {
            return new DGFilter();
        }
  
    }
}
