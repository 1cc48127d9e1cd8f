/*
 * Converts a PortalPreviewPage to and from XML. Serialize emits the base fields, then PageName,
 * PortalControlCollection, Permissions, PermissionItems, DataGroup and AllowPrinting, passing each
 * control to a serializer chosen by the shared factory from its type name. Deserialize reads the
 * same elements back with forward-only ReadToFollowing calls, so both methods depend on this exact
 * order. Sections with children are walked through ReadSubtree readers; closing each reader
 * returns the parent to the section's end tag for the next lookup. CreateInstance yields the empty
 * page that Deserialize fills.
 */
using System;
using System.Xml;
using PortalBuilder.Model;
using PortalBuilder.Base.Factory;

namespace PortalBuilder.XMLSerializer
{
    public class CPortalPreviewPageSerializer : CModelSerializer
    {
        public CPortalPreviewPageSerializer()
            : base()
        { }

        public override void Serialize(CPortalXMLWriter writer, IBaseModel model)
        {
            // Any model that is not a PortalPreviewPage makes this cast throw
            // InvalidCastException.
            PortalPreviewPage _PortalPreviewPage = (PortalPreviewPage)model;

            WriteStartBase(writer, model);

            // The shared fields go between WriteStartBase and the page fields so that
            // base.Deserialize, which runs first on read, meets them first. WriteEndBase closes
            // the bracket at the end.
            base.Serialize(writer, model);

            writer.WriteStartElement("PageName");
            writer.WriteString(_PortalPreviewPage.PageName);
            writer.WriteEndElement();

            writer.WriteStartElement("PortalControlCollection");
            // Each entry is cast to CPortalControl by the foreach, and its Type string selects the
            // serializer that writes it inside the collection element.
            foreach (CPortalControl d in _PortalPreviewPage.PortalControls)
            {
                CModelSerializer serializer = oXFactory<CModelSerializer, CModelSerializerBuilder>.Factory.Create(d.Type);
                serializer.Serialize(writer, d);
            }
            writer.WriteEndElement();

            writer.WriteStartElement("Permissions");
            foreach (int pId in _PortalPreviewPage.Permissions)
            {
                writer.WriteStartElement("PermissionID");
                writer.WriteString(pId.ToString());
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
            //New Permission Items
            writer.WriteStartElement("PermissionItems");
            // The element names here, RequestPermissionItem, PermissionID, Roles and Role, are
            // exactly the names Deserialize matches, so renaming one side drops the data on read.
            foreach (IRequestPermissionItem prmItem in _PortalPreviewPage.PermissionItems)
            {
                writer.WriteStartElement("RequestPermissionItem");
                WriteFullElement(writer, "PermissionID", prmItem.PermissionID);
                writer.WriteStartElement("Roles");
                foreach (int role in prmItem.Roles)
                {
                    WriteFullElement(writer, "Role", role);
                }
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
            //Data Group
            WriteFullElement(writer, "DataGroup", _PortalPreviewPage.DataGroup);
            //AllowPrinting
            writer.WriteStartElement("AllowPrinting");
            // WriteValue(bool) emits lowercase true or false, a form bool.Parse reads back.
            writer.WriteValue(_PortalPreviewPage.AllowPrinting);
            writer.WriteEndElement();

            WriteEndBase(writer);
        }

        public override void Deserialize(XmlReader reader, IBaseModel model)
        {
            //Deserialize IBaseModel
            base.Deserialize(reader, model);

            PortalPreviewPage _PortalPreviewPage = (PortalPreviewPage)model;

            // Lookups run in write order because ReadToFollowing cannot go back. If an element is
            // absent, the reader reaches end of input and all later lookups fail too. An empty
            // <PageName/> keeps the current PageName.
            if (reader.ReadToFollowing("PageName"))
            {
                if (!reader.IsEmptyElement)
                    _PortalPreviewPage.PageName = reader.ReadElementContentAsString();
            }

            if (reader.ReadToFollowing("PortalControlCollection"))
            {
                // The first node of the subtree is PortalControlCollection itself, excluded by the
                // name test. Any other element reader1 reaches is deserialized as a control, so
                // each control's Deserialize has to consume its whole subtree through reader2.
                XmlReader reader1 = reader.ReadSubtree();
                while (reader1.Read())
                {
                    if (reader1.NodeType == XmlNodeType.Element)
                    {
                        if (reader1.Name != "PortalControlCollection" && reader1.Name != "") //If the subtree contains Elements (other than the first from the method name)
                        {
                            // Debug.WriteLine is compiled only into DEBUG builds, so this trace
                            // costs nothing in release.
                            System.Diagnostics.Debug.WriteLine(string.Format("PageName: {0}; PageUMID: {1}; ControlName: {2}", _PortalPreviewPage.PageName, _PortalPreviewPage.UMID, reader1.Name));

                            string relatedTypeName = reader1.Name;
                            // On read, the element name is the factory key, so each control
                            // serializer must write its element under a name the factory maps back
                            // to it.
                            CModelSerializer prtSerializer = oXFactory<CModelSerializer, CModelSerializerBuilder>.Factory.Create(relatedTypeName); //create the serializer
                            IBaseModel prt = prtSerializer.CreateInstance(); //create the relatedType instance
                            XmlReader reader2 = reader1.ReadSubtree();

                            prtSerializer.Deserialize(reader2, prt);
                            _PortalPreviewPage.PortalControls.Add(prt);
                        }
                    }
                }
                // After this Close, reader sits on </PortalControlCollection>, and the Permissions
                // search begins past the controls.
                reader1.Close();
            }
            //Deserializing the Permissions
            if (reader.ReadToFollowing("Permissions"))
            {
                XmlReader reader1 = reader.ReadSubtree();
                // ReadElementContentAsInt leaves the reader on the node after </PermissionID>,
                // often the next PermissionID, so atNextPermission makes the loop inspect that
                // node instead of calling Read. For
                // <PermissionID>4</PermissionID><PermissionID>9</PermissionID> this yields 4 then
                // 9; an extra Read after 4 would land inside the second element and lose 9. Empty
                // elements are passed over.
                bool atNextPermission = false;
                while (atNextPermission || reader1.Read())
                {
                    atNextPermission = false;
                    if (reader1.NodeType == XmlNodeType.Element)
                    {
                        if (reader1.Name == "PermissionID")
                        {
                            if (!reader1.IsEmptyElement)
                            {
                                _PortalPreviewPage.Permissions.Add(reader1.ReadElementContentAsInt());
                                atNextPermission = true;
                            }
                        }
                    }
                }
                reader1.Close();
            }
            //Deserializing Permission Items with their Roles
            if (reader.ReadToFollowing("PermissionItems"))
            {
                XmlReader itemsReader = reader.ReadSubtree();
                try
                {
                    while (itemsReader.Read())
                    {
                        if (itemsReader.NodeType == XmlNodeType.Element)
                        {
                            if (itemsReader.Name == "RequestPermissionItem")
                            {
                                XmlReader itemReader = itemsReader.ReadSubtree();
                                try
                                {
                                    IRequestPermissionItem item = new CRequestPermissionItem();
                                    // Two independent ifs are needed: after the PermissionID
                                    // content is read, itemReader already sits on <Roles>, and the
                                    // second test catches it in the same iteration rather than
                                    // letting the next Read skip into its children.
                                    while (itemReader.Read())
                                    {
                                        if (itemReader.Name == "PermissionID")
                                        {
                                            if (!itemReader.IsEmptyElement)
                                                item.PermissionID = itemReader.ReadElementContentAsInt();
                                        }
                                        if (itemReader.Name == "Roles")
                                        {
                                            XmlReader rolesReader = itemReader.ReadSubtree();
                                            try
                                            {
                                                // atNextRole works like atNextPermission. After
                                                // ReadElementContentAsInt the reader already sits on
                                                // the next Role or on </Roles>, so that node is
                                                // examined without another Read.
                                                // <Role>2</Role><Role>5</Role> gives roles 2 and 5.
                                                bool atNextRole = false;
                                                while (atNextRole || rolesReader.Read())
                                                {
                                                    atNextRole = false;
                                                    if (rolesReader.Name == "Role")
                                                    {
                                                        if (!rolesReader.IsEmptyElement)
                                                        {
                                                            item.Roles.Add(rolesReader.ReadElementContentAsInt());
                                                            atNextRole = true;
                                                        }
                                                    }
                                                }
                                            }
                                            finally
                                            {
                                                if (rolesReader != null)
                                                    rolesReader.Close();
                                            }
                                        }
                                    }
                                    // The item is added only after its whole RequestPermissionItem
                                    // subtree has been read.
                                    _PortalPreviewPage.PermissionItems.Add(item);
                                }
                                finally
                                {
                                    if (itemReader != null)
                                        itemReader.Close();
                                }
                            }

                        }
                    }
                }
                finally
                {
                    // Closing in finally runs even if a value fails to parse. Normally it leaves
                    // reader on </PermissionItems>, ready for the DataGroup lookup.
                    if (itemsReader != null)
                        itemsReader.Close();
                }
            }

            //DataGroup
            if (reader.ReadToFollowing("DataGroup"))
            {
                if (!reader.IsEmptyElement)
                    _PortalPreviewPage.DataGroup = reader.ReadElementContentAsString();
            }
            //AllowPrinting
            if (reader.ReadToFollowing("AllowPrinting"))
            {
                if (!reader.IsEmptyElement)
                    _PortalPreviewPage.AllowPrinting = bool.Parse(reader.ReadElementContentAsString().ToLower());
            }
        }

        public override IBaseModel CreateInstance()
        {
            return new PortalPreviewPage();
        }
    }
}
