/*
 * Writes a DataGroup to XML and reads it back. The group's data is its Name, its column
 * definitions, its rows with one value per column, its request-permission items and an IsExternal
 * flag, each under a fixed element name. Deserialize must look for elements in the same order
 * Serialize writes them, because ReadToFollowing only moves forward. The group's own elements sit
 * between the base class's WriteStartBase and WriteEndBase on writing, and are read after
 * ReadStartBase. Nested lists are read through subtree readers, and closing each one leaves its
 * parent reader on that list's end tag, so the search for the next section starts after it.
 */
using System;
using System.Xml;
using PortalBuilder.Model;

namespace PortalBuilder.XMLSerializer
{
    /// <summary>
    /// Both methods cast the model to DataGroup, so passing any other model type throws an
    /// InvalidCastException.
    /// </summary>
    class CDataGroupSerializer : CModelSerializer
    {

        public CDataGroupSerializer()
        {
        }

        /// <summary>
        /// Booleans go through WriteValue, which writes them as lowercase "true" or "false", the
        /// text the reading side parses back.
        /// </summary>
        public override void Serialize(CPortalXMLWriter writer, IBaseModel model)
        {
            DataGroup aDataGroup;

            aDataGroup = (DataGroup)model;
            WriteStartBase(writer, model);

            // Name
            writer.WriteStartElement("Name");
            writer.WriteString(aDataGroup.Name);
            writer.WriteEndElement();

            // Each column becomes a DGColumn element with nine children in a fixed order:
            // AllowDBNull, DataType, DefaultValue, IsForeignKey, IsPrimaryKey, IsReadOnly,
            // IsUnique, Length, Name. Deserialize searches for them in exactly this order.
            writer.WriteStartElement("DGColumns");

            foreach (DGColumn aColumn in aDataGroup.DGColumns)
            {
                writer.WriteStartElement("DGColumn");

                writer.WriteStartElement("AllowDBNull");
                writer.WriteValue(aColumn.AllowDBNull);
                writer.WriteEndElement();

                writer.WriteStartElement("DataType");
                writer.WriteString(aColumn.DataType);
                writer.WriteEndElement();

                writer.WriteStartElement("DefaultValue");
                writer.WriteString(aColumn.DefaultValue);
                writer.WriteEndElement();

                writer.WriteStartElement("IsForeignKey");
                writer.WriteValue(aColumn.IsForeignKey);
                writer.WriteEndElement();

                writer.WriteStartElement("IsPrimaryKey");
                writer.WriteValue(aColumn.IsPrimaryKey);
                writer.WriteEndElement();

                writer.WriteStartElement("IsReadOnly");
                writer.WriteValue(aColumn.IsReadOnly);
                writer.WriteEndElement();

                writer.WriteStartElement("IsUnique");
                writer.WriteValue(aColumn.IsUnique);
                writer.WriteEndElement();

                writer.WriteStartElement("Length");
                writer.WriteString(aColumn.Length);
                writer.WriteEndElement();

                writer.WriteStartElement("Name");
                writer.WriteString(aColumn.Name);
                writer.WriteEndElement();

                writer.WriteEndElement();
            }
            writer.WriteEndElement();

            writer.WriteStartElement("Rows");

            // Each row writes its Items first and then its own IsModify and IsNew flags. The
            // reader relies on that order to tell row flags from item flags.
            foreach (DGrow aRow in aDataGroup.Rows)
            {
                writer.WriteStartElement("Row");

                writer.WriteStartElement("Items");

                // Items are produced by walking the group's columns, not the row's contents, so
                // every row gets exactly one Item per column, in column order. For example, with
                // columns A and B every row has two Items, named A and B.
                foreach (DGColumn aColumn in aDataGroup.DGColumns)
                {
                    IDGRowItem aItem = aRow.Item(aColumn);

                    writer.WriteStartElement("Item");

                    writer.WriteStartElement("ColumnName");
                    writer.WriteString(aColumn.Name);
                    writer.WriteEndElement();

                    // Each item carries its own IsModify flag, separate from the row-level
                    // IsModify written after the items.
                    writer.WriteStartElement("IsModify");
                    writer.WriteValue(aItem.IsModify);
                    writer.WriteEndElement();

                    writer.WriteStartElement("Value");
                    // A null value leaves the Value element empty. The reader then sees
                    // IsEmptyElement and does not assign the item's Value.
                    if (aItem.Value != null)
                        writer.WriteValue(aItem.Value);
                    writer.WriteEndElement();

                    writer.WriteEndElement();

                }

                writer.WriteEndElement();

                writer.WriteStartElement("IsModify");
                writer.WriteValue(aRow.IsModify);
                writer.WriteEndElement();

                writer.WriteStartElement("IsNew");
                writer.WriteValue(aRow.IsNew);
                writer.WriteEndElement();

                writer.WriteEndElement();

            }
            writer.WriteEndElement();

            // Request permisions
            writer.WriteStartElement("PermissionItems");

            // Each permission item writes its PermissionID and a Roles list with one Role element
            // per role number. An item with no roles still writes an empty Roles element.
            foreach (IRequestPermissionItem item in aDataGroup.PermissionItems)
            {
                writer.WriteStartElement("RequestPermissionItem");
                WriteFullElement(writer, "PermissionID", item.PermissionID);
                writer.WriteStartElement("Roles");
                foreach (int role in item.Roles)
                {
                    WriteFullElement(writer, "Role", role);
                }
                writer.WriteEndElement();
                writer.WriteEndElement();
            }

            writer.WriteEndElement();

            // Is External
            writer.WriteStartElement("IsExternal");
            // bool.ToString() gives "True" or "False", so it is lowercased to "true" or "false".
            // ReadElementContentAsBoolean on the reading side accepts the lowercase form.
            writer.WriteString(aDataGroup.IsExternal.ToString().ToLower());
            writer.WriteEndElement();
            WriteEndBase(writer);
        }

        /// <summary>
        /// Fills the DataGroup that is passed in; it does not create one. A field is assigned only
        /// when its element is found and is not empty, so an absent or empty element keeps whatever
        /// value the instance already had.
        /// </summary>
        public override void Deserialize(System.Xml.XmlReader reader, IBaseModel model)
        {
            DataGroup aNew;

            aNew = (DataGroup)model;
            ReadStartBase(reader, model);

            if (reader.ReadToFollowing("Name"))
            {
                if (!reader.IsEmptyElement)
                    aNew.Name = reader.ReadElementContentAsString();
            }


            // Reading through a subtree makes the loop stop at the end of DGColumns. The first
            // node the subtree yields is the DGColumns start tag itself, which the check below
            // skips.
            if (reader.ReadToFollowing("DGColumns"))
            {
                System.Xml.XmlReader xmlSubtreeReader = reader.ReadSubtree();

                while (xmlSubtreeReader.Read())
                {
                    if (xmlSubtreeReader.NodeType == System.Xml.XmlNodeType.Element)
                    {
                        if (xmlSubtreeReader.Name == "DGColumns" || xmlSubtreeReader.Name == "")
                            continue;

                        if (xmlSubtreeReader.Name == "DGColumn")
                        {
                            IDGColumn aColumn = new DGColumn();

                            // From the DGColumn start tag, each ReadToFollowing moves forward to
                            // the next named child. Boolean.Parse throws a FormatException for any
                            // text other than true or false.
                            if (xmlSubtreeReader.ReadToFollowing("AllowDBNull"))
                            {
                                if (!xmlSubtreeReader.IsEmptyElement)
                                    aColumn.AllowDBNull = Boolean.Parse(xmlSubtreeReader.ReadElementContentAsString().ToLower());
                            }


                            if (xmlSubtreeReader.ReadToFollowing("DataType"))
                            {
                                if (!xmlSubtreeReader.IsEmptyElement)
                                    aColumn.DataType = xmlSubtreeReader.ReadElementContentAsString();
                            }



                            if (xmlSubtreeReader.ReadToFollowing("DefaultValue"))
                            {
                                if (!xmlSubtreeReader.IsEmptyElement)
                                    aColumn.DefaultValue = xmlSubtreeReader.ReadElementContentAsString();
                            }

                            if (xmlSubtreeReader.ReadToFollowing("IsForeignKey"))
                            {
                                if (!xmlSubtreeReader.IsEmptyElement)
                                    aColumn.IsForeignKey = Boolean.Parse(xmlSubtreeReader.ReadElementContentAsString().ToLower());
                            }


                            if (xmlSubtreeReader.ReadToFollowing("IsPrimaryKey"))
                            {
                                if (!xmlSubtreeReader.IsEmptyElement)
                                    aColumn.IsPrimaryKey = Boolean.Parse(xmlSubtreeReader.ReadElementContentAsString().ToLower());
                            }

                            if (xmlSubtreeReader.ReadToFollowing("IsReadOnly"))
                            {
                                if (!xmlSubtreeReader.IsEmptyElement)
                                    aColumn.IsReadOnly = Boolean.Parse(xmlSubtreeReader.ReadElementContentAsString().ToLower());
                            }


                            if (xmlSubtreeReader.ReadToFollowing("IsUnique"))
                            {
                                if (!xmlSubtreeReader.IsEmptyElement)
                                    aColumn.IsUnique = Boolean.Parse(xmlSubtreeReader.ReadElementContentAsString().ToLower());
                            }

                            if (xmlSubtreeReader.ReadToFollowing("Length"))
                            {
                                if (!xmlSubtreeReader.IsEmptyElement)
                                aColumn.Length = xmlSubtreeReader.ReadElementContentAsString();
                            }

                            // Name is searched last, so this finds the column's own Name child.
                            // The group's Name was already consumed before DGColumns, and the
                            // subtree ends at DGColumns.
                            if (xmlSubtreeReader.ReadToFollowing("Name"))
                            {
                                if (!xmlSubtreeReader.IsEmptyElement)
                                    aColumn.Name = xmlSubtreeReader.ReadElementContentAsString();
                            }

                            // All columns are added before the Rows section is read; row items are
                            // later fetched from rows by column name.
                            aNew.DGColumns.Add(aColumn);
                        }
                    }
                }

                // Closing the subtree leaves the main reader on the DGColumns end tag, so the
                // search for Rows begins after the columns.
                xmlSubtreeReader.Close();
            }

            if (reader.ReadToFollowing("Rows"))
            {
                System.Xml.XmlReader xmlSubtreeReader = reader.ReadSubtree();

                while (xmlSubtreeReader.Read())
                {
                    if (xmlSubtreeReader.NodeType == System.Xml.XmlNodeType.Element)
                    {
                        // Only Row start tags begin a row; other elements met at this level, such
                        // as the Rows tag itself, fall through.
                        if (xmlSubtreeReader.Name == "Row")
                        {
                            // NewRow supplies the row to fill. The row is appended to Rows only
                            // after its items and flags have been read.
                            IDGRow aRow = aNew.NewRow();

                            #region Items
                            if (xmlSubtreeReader.ReadToFollowing("Items"))
                            {
                                // A second-level subtree limits item reading to this row's Items,
                                // so Item elements belonging to the next row are not consumed
                                // here.
                                System.Xml.XmlReader xmlSubSubtreeReader = xmlSubtreeReader.ReadSubtree();

                                while (xmlSubSubtreeReader.Read())
                                {
                                    if (xmlSubSubtreeReader.NodeType == System.Xml.XmlNodeType.Element)
                                    {
                                        if (xmlSubSubtreeReader.Name == "Item")
                                        {
                                            // If ColumnName is missing, the lookup below uses an
                                            // empty name.
                                            String aColumnName = String.Empty;

                                            if (xmlSubSubtreeReader.ReadToFollowing("ColumnName"))
                                                aColumnName = xmlSubSubtreeReader.ReadElementContentAsString();

                                            // Items are fetched by column name rather than by
                                            // position, so each value lands in the column named in
                                            // its Item element.
                                            IDGRowItem aItem = aRow.Item(aColumnName);

                                            if (xmlSubSubtreeReader.ReadToFollowing("IsModify"))
                                            {
                                                if (!xmlSubSubtreeReader.IsEmptyElement)
                                                    aItem.IsModify = Boolean.Parse(xmlSubSubtreeReader.ReadElementContentAsString().ToLower());

                                            }

                                            if (xmlSubSubtreeReader.ReadToFollowing("Value"))
                                            {
                                                // With no schema attached,
                                                // ReadElementContentAsObject returns untyped content
                                                // as a string. A value written from, say, an int
                                                // therefore comes back as text, and the column's
                                                // DataType is not consulted.
                                                if (!xmlSubSubtreeReader.IsEmptyElement)
                                                    aItem.Value = xmlSubSubtreeReader.ReadElementContentAsObject();

                                            }

                                            // Skip moves past whatever node is current. After an
                                            // empty Value element, which the read above did not
                                            // consume, this keeps the reader from staying on it.
                                            xmlSubSubtreeReader.Skip();

                                        }
                                    }
                                }

                                // Closing leaves the row reader on the Items end tag. That is why
                                // the IsModify found next is the row's own flag and not an item's.
                                xmlSubSubtreeReader.Close();
                            }
                            #endregion


                            if (xmlSubtreeReader.ReadToFollowing("IsModify"))
                            {
                                if (!xmlSubtreeReader.IsEmptyElement)
                                    aRow.IsModify = Boolean.Parse(xmlSubtreeReader.ReadElementContentAsString().ToLower());

                            }

                            if (xmlSubtreeReader.ReadToFollowing("IsNew"))
                            {
                                if (!xmlSubtreeReader.IsEmptyElement)
                                    aRow.IsNew = Boolean.Parse(xmlSubtreeReader.ReadElementContentAsString().ToLower());

                            }

                            // Skip moves past the current node after IsNew, so the loop carries on
                            // toward the next Row.
                            xmlSubtreeReader.Skip();
                            aNew.Rows.Add(aRow);

                        }
                    }
                }

                xmlSubtreeReader.Close();
            }

            // Request permissions
            if (reader.ReadToFollowing("PermissionItems"))
            {
                // Each nesting level gets its own subtree reader, closed in finally. This
                // repositions the parent reader even when a number fails to parse and the
                // exception propagates.
                XmlReader subReader = reader.ReadSubtree();

                try
                {
                    while (subReader.Read())
                    {
                        if (subReader.NodeType == XmlNodeType.Element)
                        {
                            // Permission Item
                            if (subReader.Name == "RequestPermissionItem")
                            {
                                XmlReader subsubReader = subReader.ReadSubtree();
                                try
                                {
                                    // A new item is built for each RequestPermissionItem element.
                                    // It is added even when PermissionID or Roles is absent,
                                    // keeping whatever values CRequestPermissionItem starts with.
                                    IRequestPermissionItem item = new CRequestPermissionItem();
                                    while (subsubReader.Read())
                                    {
                                        if (subsubReader.Name == "PermissionID")
                                        {
                                            if (!subsubReader.IsEmptyElement)
                                                item.PermissionID = subsubReader.ReadElementContentAsInt();
                                        }
                                        if (subsubReader.Name == "Roles")
                                        {
                                            XmlReader subsubsubReader = subsubReader.ReadSubtree();
                                            try
                                            {
                                                while (subsubsubReader.Read())
                                                {
                                                    if (subsubsubReader.Name == "Role")
                                                    {
                                                        // Empty Role elements are passed over; a Role whose
                                                        // text is not an integer makes
                                                        // ReadElementContentAsInt throw.
                                                        if (!subsubsubReader.IsEmptyElement)
                                                            item.Roles.Add(subsubsubReader.ReadElementContentAsInt());
                                                    }
                                                }
                                            }
                                            finally
                                            {
                                                if (subsubsubReader != null)
                                                    subsubsubReader.Close();
                                            }
                                        }
                                    }
                                    aNew.PermissionItems.Add(item);
                                }
                                finally
                                {
                                    if (subsubReader != null)
                                        subsubReader.Close();
                                }
                            }
                        }
                    }
                }
                finally
                {
                    if (subReader != null)
                        subReader.Close();
                }
            }


            // Is External
            if (reader.ReadToFollowing("IsExternal"))
            {
                // Unlike the other flags, this one is parsed by ReadElementContentAsBoolean, which
                // also accepts "1" and "0".
                if (!reader.IsEmptyElement)
                    aNew.IsExternal = reader.ReadElementContentAsBoolean();
            }
        }
    }
}
