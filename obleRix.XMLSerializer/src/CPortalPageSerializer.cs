/*
 * Writes a PortalPage to XML and reads it back: page name, the page's controls, a list of
 * permission IDs, request-permission items with their roles, and an AllowPrinting flag. Controls
 * are not handled here. For each one, a serializer comes from the shared model serializer factory,
 * chosen by the control's Type when writing and by the XML element name when reading. For reading
 * to work, each control's element name must therefore equal a key the factory knows. Reading walks
 * forward with ReadToFollowing and nested subtree readers, so sections must appear in the order
 * Serialize writes them.
 */
using System;
using System.Collections.Generic;
using PortalBuilder.Model;
using PortalBuilder.Base.Factory;
using System.Xml;
using System.Diagnostics;


namespace PortalBuilder.XMLSerializer
{
    public class CPortalPageSerializer : CModelSerializer
    {
        public CPortalPageSerializer()
        {
        }

        /// <summary>
        /// The base class output is written after WriteStartBase and before the page's own
        /// elements; Deserialize reads it first through base.Deserialize.
        /// </summary>
        public override void Serialize(CPortalXMLWriter writer, IBaseModel model)
        {
            PortalPage aNew;

            aNew = (PortalPage)model;

            WriteStartBase(writer, model);

            base.Serialize(writer, model);

            writer.WriteStartElement("PageName");
            writer.WriteString(aNew.PageName);
            writer.WriteEndElement();

            writer.WriteStartElement("PortalControlCollection");

            // Each control goes to the serializer the factory creates for its Type string, and
            // that serializer writes into the PortalControlCollection element.
            foreach (CPortalControl aPortalControl in aNew.PortalControls)
            {
                CModelSerializer aSerializer = oXFactory<CModelSerializer, CModelSerializerBuilder>.Factory.Create(aPortalControl.Type);
                aSerializer.Serialize(writer, aPortalControl);
            }

            writer.WriteEndElement();
            writer.WriteStartElement("Permissions");

            // There is one PermissionID element per number; for example, IDs 3 and 7 give two
            // sibling PermissionID elements holding "3" and "7".
            foreach (int aPermissionID in aNew.Permissions)
            {
                writer.WriteStartElement("PermissionID");
                writer.WriteString(aPermissionID.ToString());
                writer.WriteEndElement();
            }

            writer.WriteEndElement();

            writer.WriteStartElement("PermissionItems");

            foreach (IRequestPermissionItem item in aNew.PermissionItems)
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

            writer.WriteStartElement("AllowPrinting");
            // WriteValue writes the bool as lowercase text, which Deserialize reads back with
            // Boolean.Parse.
            writer.WriteValue(aNew.AllowPrinting);
            writer.WriteEndElement();

            WriteEndBase(writer);
        }

        /// <summary>
        /// Reads the base part first, then fills the PortalPage that is passed in. Any other model
        /// type makes the cast throw.
        /// </summary>
        public override void Deserialize(System.Xml.XmlReader reader, IBaseModel model)
        {
            base.Deserialize(reader, model);
    
            PortalPage aNew;

            aNew = (PortalPage)model;

            if (reader.ReadToFollowing("PageName"))
            {
                if (!reader.IsEmptyElement)
                    aNew.PageName = reader.ReadElementContentAsString();
            }
             
            if (reader.ReadToFollowing("PortalControlCollection"))
            {
                XmlReader subReader = reader.ReadSubtree();

                while (subReader.Read())
                {
                    if (subReader.NodeType == XmlNodeType.Element)
                    {
                        // The first node the subtree yields is the collection's own start tag,
                        // which is skipped here, as are nameless nodes.
                        if (subReader.Name == "PortalControlCollection" || subReader.Name == "")
                            continue;

                        System.Diagnostics.Debug.WriteLine("Reading page. Control Name: " + subReader.Name);

                        // The element name serves as the factory key, so it must be the same
                        // string as the control's Type that was used when writing.
                        String aType = subReader.Name;

                        // The control is read through its own subtree, so its serializer cannot
                        // read past its element. Closing that subtree moves subReader to the
                        // control's end tag, and the loop continues with the next control.
                        XmlReader aSubSubReader = subReader.ReadSubtree();

                        CModelSerializer aSerializer = oXFactory<CModelSerializer, CModelSerializerBuilder>.Factory.Create(aType);

                        // CreateInstance returns an empty model of the control's type, which
                        // Deserialize then fills.
                        IBaseModel aControl = aSerializer.CreateInstance();
                         
                        aSerializer.Deserialize(aSubSubReader, aControl);

                        aSubSubReader.Close();

                        ((System.Collections.IList)aNew.PortalControls).Add(aControl);
                    }
                }

                subReader.Close();
            }

           if (reader.ReadToFollowing("Permissions"))
           {
               XmlReader subReader = reader.ReadSubtree();

               while (subReader.Read())
               {
                   if (subReader.NodeType == XmlNodeType.Element)
                   {
                       if (subReader.Name == "PermissionID")
                       {
                           // ReadElementContentAsInt advances to the next sibling, so this inner
                           // loop takes consecutive IDs in one pass. For example, 3 then 7 adds
                           // both, and the loop stops at the first empty PermissionID or any other
                           // node.
                           while (subReader.NodeType == XmlNodeType.Element && subReader.Name == "PermissionID" && !subReader.IsEmptyElement)
                               aNew.Permissions.Add(subReader.ReadElementContentAsInt());
                       }
                   }
               }

               subReader.Close();
           }

           if (reader.ReadToFollowing("PermissionItems"))
           {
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
                                                   // An empty Role element is stepped over with Read.
                                                   // Without that Read, the reader would stay on the
                                                   // same node and this loop would never end.
                                                   while (subsubsubReader.NodeType == XmlNodeType.Element && subsubsubReader.Name == "Role")
                                                   {
                                                       if (!subsubsubReader.IsEmptyElement)
                                                           item.Roles.Add(subsubsubReader.ReadElementContentAsInt());
                                                       else
                                                           subsubsubReader.Read();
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
                                   // The item is added even if PermissionID or Roles was missing,
                                   // keeping CRequestPermissionItem's starting values.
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

           // Allow Printing
           if (reader.ReadToFollowing("AllowPrinting"))
           {
               // Boolean.Parse throws a FormatException if the text is not true or false.
               if (!reader.IsEmptyElement)
                   aNew.AllowPrinting = Boolean.Parse(reader.ReadElementContentAsString().ToLower());
           }

        }

        public override IBaseModel CreateInstance()
        { 
            return new PortalPage();
        }
    }

    /// <summary>
    /// Registers the page serializer under typeof(PortalPage).Name, which is "PortalPage". Both
    /// Build overloads return a new serializer and ignore any constructor values.
    /// </summary>
    public class CPortalPageSerializerBuilder : CModelSerializerBuilder
    {
        protected override string ModelType
        {
            get
            {
                return typeof(PortalPage).Name;
            }
        }

        protected override CModelSerializer Build()
        {
            return new CPortalPageSerializer();
        }

        protected override CModelSerializer Build(object[] constructorValues)
        {
            return new CPortalPageSerializer();
        }
    }
}
