/*
 * Converts a data view group to XML and back. The group's data groups are stored only by UMID, and
 * its columns by column name plus owning data group name. Deserialize therefore rebuilds them by
 * looking them up in the DataGroups collection, which has to be assigned before Deserialize runs.
 * Relationships, sort columns, aliases and permission items are written as nested lists and read
 * back with one subtree reader per list. Serialize writes its header with WriteStartBase alone,
 * without base.Serialize, and Deserialize matches it with ReadStartBase.
 */
using System;
using System.Collections.Generic;
using PortalBuilder.Model;
using System.Xml;

namespace PortalBuilder.XMLSerializer
{
   public class CDataViewGroupSerializer : CModelSerializer
    {
       public CDataViewGroupSerializer():base()
       {

       }

       /// <summary>
       /// Lookup source for Deserialize: the UMIDs and data group names read from XML are resolved
       /// against this collection. Serialize does not write it.
       /// </summary>
       private DataGroupCollection m_DataGroups;
       public DataGroupCollection DataGroups
       {
           set { m_DataGroups = value; }
           get { return m_DataGroups; }
       }

       /// <summary>
       /// Linear search by UMID that returns the first match. It returns null when DataGroups has
       /// not been assigned or when no group has that UMID.
       /// </summary>
       private IDataGroup GetDataGroupByUMID(string UMID)
       {
           if (m_DataGroups == null) return null;
           foreach (IDataGroup dg in m_DataGroups)
           {
               if (dg.UMID == UMID) return dg;
           }
           return null;
       }


       public override void Serialize(CPortalXMLWriter writer, IBaseModel model)
       {
         DataViewGroup dataViewGroup = (DataViewGroup)model;
          

          WriteStartBase(writer, model);
           writer.WriteStartElement("DataGroupCollection");
          foreach (DataGroup dataGroup in dataViewGroup.DataGroups)
          {
              WriteFullElement(writer,"DataGroupUMID",dataGroup.UMID);             
          }
          writer.WriteEndElement();

          writer.WriteStartElement("DGColumns");
          foreach (IDGColumn dgColumn in dataViewGroup.DGColumns)
          {
              // A column is stored by its name and its data group's name. For example, column
              // Amount in group Orders becomes ColumnName Amount and DataGroupName Orders, which
              // Deserialize uses as keys into DataGroups.
              writer.WriteStartElement("DGColumn");
              WriteFullElement(writer,"ColumnName",dgColumn.Name);
              WriteFullElement(writer,"DataGroupName",dgColumn.DataGroup.Name);
              writer.WriteEndElement();
          }
          writer.WriteEndElement();


          WriteFullElement(writer,"Name",dataViewGroup.Name);

          writer.WriteStartElement("RelationshipCollection");
          foreach (IRelationShip ship in dataViewGroup.Relations)
          {
              // Each relationship is wrapped by WriteStartBase and WriteEndBase. If writing a
              // field throws, the finally still writes the closing part before the exception
              // propagates.
              WriteStartBase(writer, ship);
              try
              {
                  writer.WriteStartElement("Name");
                  writer.WriteString(ship.Name);
                  writer.WriteEndElement();
                  writer.WriteStartElement("ChildDataGroup");
                  writer.WriteString(ship.ChildDataGroup);
                  writer.WriteEndElement();
                  writer.WriteStartElement("ChildDGColumn");
                  writer.WriteString(ship.ChildDGColumn);
                  writer.WriteEndElement();
                  writer.WriteStartElement("ParentDataGroup");
                  writer.WriteString(ship.ParentDataGroup);
                  writer.WriteEndElement();
                  writer.WriteStartElement("ParentDGColumn");
                  writer.WriteString(ship.ParentDGColumn);
                  writer.WriteEndElement();
              }
              finally
              {
                  WriteEndBase(writer);
              }
          }
          writer.WriteEndElement();


          // SortDGColumn maps a column name to a SortType. The enum is written as its member name
          // via ToString, so Deserialize can restore it with Enum.Parse.
          writer.WriteStartElement("SortDGColumnCollection");
          foreach (string tmpdgColumn in dataViewGroup.SortDGColumn.Keys)
          {
              writer.WriteStartElement("SortDGColumn");
              WriteFullElement(writer,"DGColumn",tmpdgColumn);
              WriteFullElement(writer,"SortType",dataViewGroup.SortDGColumn[tmpdgColumn].ToString());
              writer.WriteEndElement();
          }
          writer.WriteEndElement();

		  // The Aliases element is written even when Aliases is null, and the finally closes it,
		  // so the output has an Aliases element either way.
		  writer.WriteStartElement("Aliases");
          try
          {
              if (dataViewGroup.Aliases != null)
              {
                  foreach (KeyValuePair<string, string> item in dataViewGroup.Aliases)
                  {
                      writer.WriteStartElement("Alias");
                      WriteFullElement(writer, "Key", item.Key);
                      WriteFullElement(writer, "Value", item.Value);
                      writer.WriteEndElement();
                  }
              }
		  }
          finally
          {
              writer.WriteEndElement();
          }

          // Each permission item becomes a PermissionID plus a Roles list, with one Role element
          // per integer role.
          writer.WriteStartElement("PermissionItems");
          foreach (IRequestPermissionItem item in dataViewGroup.PermissionItems)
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
          WriteFullElement(writer, "LeadingDataGroup", dataViewGroup.LeadingDataGroup);
          WriteEndBase(writer);
       }

       public override void Deserialize(XmlReader reader, IBaseModel model)
       {
           DataViewGroup dataViewGroup = (DataViewGroup)model;
           // Each ReadToFollowing below only moves forward through the document, so the sections
           // are read in the order Serialize writes them, and reordering one side breaks the
           // other.
           ReadStartBase(reader,model);

           if (reader.ReadToFollowing("DataGroupCollection"))
           {
               // The subtree reader bounds this section. Closing it in finally puts reader on the
               // section's end tag, so the next ReadToFollowing starts after the section.
               XmlReader element = reader.ReadSubtree();
               try
               {
                   while (element.Read())
                   {
                       if (element.NodeType == XmlNodeType.Element)
                       {
                           // ReadElementContentAsString leaves the reader on the node after the
                           // end tag, so this inner loop consumes consecutive DataGroupUMID
                           // elements. When the next node is whitespace or an end tag, the outer
                           // Read takes over.
                           while (element.NodeType == XmlNodeType.Element && element.Name == "DataGroupUMID")
                           {
                               string UMID = element.ReadElementContentAsString();
                               IDataGroup group = GetDataGroupByUMID(UMID);
                               dataViewGroup.DataGroups.Add(group);
                           }
                       }
                   }
               }
               finally
               {
                   if (element != null)
                       element.Close();
               }

           
           }

           if (reader.ReadToFollowing("DGColumns"))
           {
               XmlReader element=reader.ReadSubtree();
               try
               {
                   while (element.Read())
                   {
                       if (element.NodeType == XmlNodeType.Element)
                       {
                           if (element.Name == "DGColumn")
                           {
                               // Both names start empty, and a column is added only when both were
                               // found with content; otherwise the entry is dropped.
                               string ColumnName=string.Empty, DataGroupName=string.Empty;
                               if (element.ReadToFollowing("ColumnName"))
                               {
                                   if (!element.IsEmptyElement)
                                       ColumnName = element.ReadElementContentAsString();
                               }
                               if (element.ReadToFollowing("DataGroupName"))
                               {
                                   if (!element.IsEmptyElement)
                                       DataGroupName = element.ReadElementContentAsString();
                               }
                               if (ColumnName != string.Empty && DataGroupName != string.Empty)
                               {
                                   // Resolves the group through DataGroups by group name, then the
                                   // column through that group's DGColumns by column name, so
                                   // DataGroups must already hold that group.
                                   dataViewGroup.DGColumns.Add(m_DataGroups[DataGroupName].DGColumns[ColumnName]);
                               }
                           }
                       }
                   }
               }
               finally
               {
                   if (element != null)
                       element.Close();
               }
           }


           // This is the view group's own Name. It sits after DGColumns and before
           // RelationshipCollection, so the forward search finds it before reaching any
           // relationship's Name.
           if (reader.ReadToFollowing("Name"))
           {
               if (!reader.IsEmptyElement)
               {
                   dataViewGroup.Name = reader.ReadElementContentAsString();
               }
           }

           if (reader.ReadToFollowing("RelationshipCollection"))
           {
               XmlReader element = reader.ReadSubtree();
               try
               {
                   while (element.Read())
                   {
                       if (element.NodeType == XmlNodeType.Element)
                       {
                           if (element.Name == "Relationship")
                           {
                               IRelationShip relationship = new Relationship();
                               // The depth of the Relationship start tag, kept for the Skip loop
                               // below to compare against.
                               int relationDepth = element.Depth;
                               // Called where Serialize wrote WriteStartBase for this
                               // relationship, before its five fields.
                               ReadStartBase(element, relationship);
                               if (element.ReadToFollowing("Name"))
                               {
                                   if (!element.IsEmptyElement)
                                       relationship.Name = element.ReadElementContentAsString();
                               }
                               if (element.ReadToFollowing("ChildDataGroup"))
                               {
                                   if (!element.IsEmptyElement)
                                       relationship.ChildDataGroup = element.ReadElementContentAsString();
                               }
                               if (element.ReadToFollowing("ChildDGColumn"))
                               {
                                   if (!element.IsEmptyElement)
                                       relationship.ChildDGColumn= element.ReadElementContentAsString();
                               }

                               if (element.ReadToFollowing("ParentDataGroup"))
                               {
                                   if (!element.IsEmptyElement)
                                       relationship.ParentDataGroup = element.ReadElementContentAsString();
                               }
                               if (element.ReadToFollowing("ParentDGColumn"))
                               {
                                   if (!element.IsEmptyElement)
                                       relationship.ParentDGColumn = element.ReadElementContentAsString();
                               }
                               dataViewGroup.Relations.Add(relationship);
                               // Skip moves the reader to this relationship's end tag, so its
                               // child elements are not read again as new items.
                               while (element.Depth > relationDepth)
                                   element.Skip();
                           }
                       }
                   }
               }
               finally
               {
                   element.Close();
               }
           }

           if (reader.ReadToFollowing("SortDGColumnCollection"))
           {
               // An empty SortDGColumnCollection element skips the section, leaving SortDGColumn
               // unchanged.
               if (!reader.IsEmptyElement)
               {
                   XmlReader element = reader.ReadSubtree();
                   while (element.Read())
                   {
                       if (element.NodeType == XmlNodeType.Element)
                       {
                           // Each pair is rebuilt from DGColumn and SortType, and the SortType
                           // text is parsed back into the enum; text that names no SortType member
                           // makes Enum.Parse throw.
                           if (element.Name == "SortDGColumn")
                           {
                               string strDGColumn = "";
                               string strSortType = "";
                               if (element.ReadToFollowing("DGColumn"))
                               {
                                   strDGColumn = element.ReadElementContentAsString();
                               }
                               if (element.ReadToFollowing("SortType"))
                               {
                                   strSortType = element.ReadElementContentAsString();
                               }
                               if (strSortType != null)
                               {
                                   dataViewGroup.SortDGColumn.Add(strDGColumn, (SortType)Enum.Parse(typeof(SortType), strSortType));
                               }
                           }
                       }
                   }
               }
           }


		   if (reader.ReadToFollowing("Aliases"))
		   {
			   XmlReader element = reader.ReadSubtree();
			   try
			   {
                   while (element.Read())
                   {
                       if (element.NodeType == XmlNodeType.Element)
                       {
                           if (element.Name == "Alias")
                           {
                               // Aliases are read in Key, Value order. A missing or empty Key or
                               // Value is added as an empty string.
                               string key = string.Empty;
                               string value =string.Empty;

                               if (element.ReadToFollowing("Key"))
                               {
                                   if (!element.IsEmptyElement)
                                       key = element.ReadElementContentAsString();
                               }

                               if (element.ReadToFollowing("Value"))
                               {
                                   if (!element.IsEmptyElement)
                                       value = element.ReadElementContentAsString();
                               }
                               dataViewGroup.Aliases.Add(key, value);
                           }
                       }
                   }
			   }
			   finally
			   {
                   if (element != null)
				   element.Close();
			   }
		   }



           if (reader.ReadToFollowing("PermissionItems"))
           {
               XmlReader element = reader.ReadSubtree();
               try
               {
                   while (element.Read())
                   {
                       if (element.NodeType == XmlNodeType.Element)
                       {
                           if (element.Name == "RequestPermissionItem")
                           {
                               // A separate subtree per RequestPermissionItem keeps the
                               // PermissionID and Roles reads inside that item, and one new
                               // CRequestPermissionItem is added for each.
                               XmlReader permissionRole = element.ReadSubtree();
                               try
                               {
                                   IRequestPermissionItem item = new CRequestPermissionItem();
                                   while (permissionRole.Read())
                                   {
                                       // The PermissionID end tag is never matched here because
                                       // ReadElementContentAsInt moves past it. Both checks run in
                                       // one pass, so if that read leaves the reader right on the
                                       // Roles start tag, the Roles check below still picks it up.
                                       if (permissionRole.Name == "PermissionID")
                                       {
                                           if (!permissionRole.IsEmptyElement)
                                               item.PermissionID = permissionRole.ReadElementContentAsInt();
                                       }
                                       // Closing the role subtree leaves permissionRole on the
                                       // Roles end tag, which the loop's next Read moves past.
                                       if (permissionRole.Name == "Roles")
                                       {
                                           XmlReader role = permissionRole.ReadSubtree();
                                           try
                                           {
                                               while (role.Read())
                                               {
                                                   // Each ReadElementContentAsInt moves to the node
                                                   // after a Role, so consecutive Role elements are
                                                   // taken in this inner loop, and an empty Role is
                                                   // stepped over with Read and adds nothing. For
                                                   // example, Role 3, an empty Role, then Role 5 adds 3
                                                   // and 5.
                                                   while (role.NodeType == XmlNodeType.Element && role.Name == "Role")
                                                   {
                                                       if (!role.IsEmptyElement)
                                                           item.Roles.Add(role.ReadElementContentAsInt());
                                                       else
                                                           role.Read();
                                                   }
                                               }
                                           }
                                           finally
                                           {
                                               if (role != null)
                                                   role.Close();
                                           }
                                       }
                                   }

                                   dataViewGroup.PermissionItems.Add(item);
                               }
                               finally
                               {
                                   if (permissionRole != null)
                                       permissionRole.Close();
                               }
                           }
                       }
                   }
               }
               finally
               {
                   if (element != null)
                       element.Close();
               }
           }


           // Read last, matching its place at the end of Serialize's output. An empty
           // LeadingDataGroup element leaves the model's value as it was.
           if (reader.ReadToFollowing("LeadingDataGroup"))
           {
               if (!reader.IsEmptyElement)
               {
                   dataViewGroup.LeadingDataGroup = reader.ReadElementContentAsString();
               }
           }
       }

    }
}
