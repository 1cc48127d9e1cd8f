/*
 * Writes a portal data model as XML and reads it back: name, data groups, relationships, data view
 * groups and external data groups. Data groups and view groups are handed to CDataGroupSerializer
 * and CDataViewGroupSerializer, while relationships are written inline as five text elements.
 * Groups marked external are left out of the main collection and written with their provider type
 * in a separate section. When reading, the view group section is copied into its own reader and
 * parsed last. That way the DataGroups collection given to each view group serializer already
 * holds both the regular and the external groups.
 */
namespace PortalBuilder.XMLSerializer
{
    using System.Xml;
    using System.IO;
    using PortalBuilder.Model;
    using PortalBuilder.Actions;
    using PortalBuilder.Base.Factory;
    
    
    /// <summary>
    /// Deserialize/Serialize the pagemodel to a xmlreader/writer.
    /// </summary>
    internal class CPortalDataModelSerializer : CModelSerializer
    {
        public CPortalDataModelSerializer()
        {
        }

        public override void Serialize(CPortalXMLWriter writer, IBaseModel model)
        {
            PortalDataModel _DataModel = model as PortalDataModel;

            WriteStartBase(writer, model);

            writer.WriteStartElement("Name");
            writer.WriteString(_DataModel.Name);
            writer.WriteEndElement();

            writer.WriteStartElement("DataGroupCollection");
            foreach (DataGroup _DG in _DataModel.DataGroups)
            {
                // External groups are skipped here; they are written under ExternalDataGroups.
                if( _DG.IsExternal )
                    continue;
                CDataGroupSerializer _GS = new CDataGroupSerializer();
                _GS.Serialize(writer, _DG);
            }
            writer.WriteEndElement();

            writer.WriteStartElement("RelationshipCollection");
            foreach (IRelationShip _R in _DataModel.RelationShips)
            {
                // Each relationship is wrapped in the base start and end elements. Its five fields
                // follow in the fixed order that Deserialize reads them.
                WriteStartBase(writer, _R);

                writer.WriteStartElement("Name");
                writer.WriteString(_R.Name);
                writer.WriteEndElement();

                writer.WriteStartElement("ChildDataGroup");
                writer.WriteString(_R.ChildDataGroup);
                writer.WriteEndElement();

                writer.WriteStartElement("ChildDGColumn");
                writer.WriteString(_R.ChildDGColumn);
                writer.WriteEndElement();

                writer.WriteStartElement("ParentDataGroup");
                writer.WriteString(_R.ParentDataGroup);
                writer.WriteEndElement();

                writer.WriteStartElement("ParentDGColumn");
                writer.WriteString(_R.ParentDGColumn);
                writer.WriteEndElement();

                WriteEndBase(writer);
            }
            writer.WriteEndElement();

            writer.WriteStartElement("DataViewGroupCollection");
            foreach (DataViewGroup _DVG in _DataModel.DataViewGroups)
            {
                CDataViewGroupSerializer _GS = new CDataViewGroupSerializer();
                _GS.Serialize(writer, _DVG);
            }
            writer.WriteEndElement();

            // The ExternalDataGroups element is always written. With no external groups it has no
            // content, so it is written as an empty element, which Deserialize detects with
            // IsEmptyElement.
            writer.WriteStartElement("ExternalDataGroups");
            if (_DataModel.ExternalDataGroups != null)
            {
                writer.WriteStartElement("ExternalDatagroupProvider");
                writer.WriteString(_DataModel.ExternalDataGroups.ProviderType);
                writer.WriteEndElement();

                writer.WriteStartElement("ExternalDataGroupCollection");
                foreach (DataGroup _DG in _DataModel.ExternalDataGroups.DataGroups)
                {
                    CDataGroupSerializer _GS = new CDataGroupSerializer();
                    _GS.Serialize(writer, _DG);
                }
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
            
            WriteEndBase(writer);
        }

        public override void Deserialize(XmlReader reader, IBaseModel model)
        {
            PortalDataModel _DataModel = model as PortalDataModel;

            ReadStartBase(reader, model);

            if (reader.ReadToFollowing("Name"))
            {
                if (!reader.IsEmptyElement)
                    _DataModel.Name = reader.ReadElementContentAsString();
            }

            if (reader.ReadToFollowing("DataGroupCollection"))
            {
                XmlReader _Reader = reader.ReadSubtree();
                while (_Reader.Read())
                {
                    if (_Reader.NodeType == XmlNodeType.Element)
                    {
                        // Only elements named after the DataGroup type start a group; other
                        // elements in the subtree are ignored.
                        if (_Reader.Name == typeof(DataGroup).Name)
                        {
                            IDataGroup _DataGroup = new DataGroup();
                            // The nested subtree comes from the outer reader, which shares its
                            // position with the collection reader, so it covers just this group's
                            // element.
                            XmlReader _DGReader = reader.ReadSubtree();

                            CDataGroupSerializer _GS = new CDataGroupSerializer();
                            _GS.Deserialize(_DGReader, (IBaseModel)_DataGroup);

                            _DataModel.DataGroups.Add(_DataGroup);
                            // Skip moves past the group element, so its nested elements are not
                            // examined as further groups.
                            _Reader.Skip();
                        }
                    }
                }
                _Reader.Close();
            }

            if (reader.ReadToFollowing("RelationshipCollection"))
            {
                XmlReader _Reader = reader.ReadSubtree();
                while (_Reader.Read())
                {
                    if (_Reader.NodeType == XmlNodeType.Element)
                    {
                        // Relationships are read inline, field by field, in the same order
                        // Serialize writes them.
                        if (_Reader.Name == typeof(Relationship).Name)
                        {
                            IRelationShip _Relationship = new Relationship();
                            ReadStartBase(_Reader, (IBaseModel)_Relationship);

                            if (_Reader.ReadToFollowing("Name"))
                            {
                                if (!_Reader.IsEmptyElement)
                                    _Relationship.Name = _Reader.ReadElementContentAsString();
                            }

                            if (_Reader.ReadToFollowing("ChildDataGroup"))
                            {
                                if (!_Reader.IsEmptyElement)
                                    _Relationship.ChildDataGroup = _Reader.ReadElementContentAsString();
                            }

                            if (_Reader.ReadToFollowing("ChildDGColumn"))
                            {
                                if (!_Reader.IsEmptyElement)
                                    _Relationship.ChildDGColumn = _Reader.ReadElementContentAsString();
                            }

                            if (_Reader.ReadToFollowing("ParentDataGroup"))
                            {
                                if (!_Reader.IsEmptyElement)
                                    _Relationship.ParentDataGroup = _Reader.ReadElementContentAsString();
                            }

                            if (_Reader.ReadToFollowing("ParentDGColumn"))
                            {
                                if (!_Reader.IsEmptyElement)
                                    _Relationship.ParentDGColumn = _Reader.ReadElementContentAsString();
                            }

                            _DataModel.RelationShips.Add(_Relationship);
                            // ReadElementContentAsString leaves the reader on the node after
                            // ParentDGColumn. When that node is not an end tag, Skip steps over it
                            // before the loop reads again.
                            if (_Reader.NodeType != XmlNodeType.EndElement)
                                _Reader.Skip();
                        }
                    }
                }
                _Reader.Close();
            }

            // Stays null when there is no DataViewGroupCollection, and then no view groups are
            // read.
            XmlReader _DataGroupReader = null;
            if (reader.ReadToFollowing("DataViewGroupCollection"))
            {
                // The DataViewGroupCollection element is buffered into a second, independent reader.
                // This lets the view groups be parsed later, once the external data groups below
                // have been loaded.
                XmlReader _ViewReader = reader.ReadSubtree();
                // MoveToContent puts the reader on the collection element, so ReadOuterXml
                // captures it with its own tags. DeserializeDataViews then looks for that element
                // again.
                _ViewReader.MoveToContent();
                string _ViewXml = _ViewReader.ReadOuterXml();
                // Closing the subtree reader leaves the outer reader at the end of the collection,
                // so the search for ExternalDataGroups starts after it.
                _ViewReader.Close();
                // The buffered reader shares the outer reader's NameTable. Setting XmlResolver to
                // null stops it from loading any external resources the text refers to.
                XmlTextReader _TextReader = new XmlTextReader(new StringReader(_ViewXml), reader.NameTable);
                _TextReader.XmlResolver = null;
                _DataGroupReader = _TextReader;
            }

            if (reader.ReadToFollowing("ExternalDataGroups"))
            {
                if (!reader.IsEmptyElement)
                {
                    string _ProviderType = string.Empty;
                    // The provider type string is passed to the factory, which builds the provider
                    // that the new ExternalDataGroups object is created with.
                    reader.ReadToFollowing("ExternalDatagroupProvider");
                    _ProviderType = reader.ReadElementContentAsString();
                    IExternalDataGroupProvider _Provider = oXFactory<IExternalDataGroupProvider, ExternalDataGroupProviderBuilder>.Factory.Create(_ProviderType);
                    ExternalDataGroups _DataGroups = new ExternalDataGroups(_Provider);
                    _DataModel.ExternalDataGroups = _DataGroups;
                    if (reader.ReadToFollowing("ExternalDataGroupCollection"))
                    {
                        XmlReader _Reader = reader.ReadSubtree();
                        while (_Reader.Read())
                        {
                            if (_Reader.NodeType == XmlNodeType.Element)
                            {
                                if (_Reader.Name == typeof(DataGroup).Name)
                                {
                                    IDataGroup _DataGroup = new DataGroup();

                                    CDataGroupSerializer _GS = new CDataGroupSerializer();
                                    // Unlike the regular group loop, the collection reader itself
                                    // is passed here, not a nested subtree.
                                    _GS.Deserialize(_Reader, (IBaseModel)_DataGroup);

                                    // Each external group goes into both lists, so view groups can
                                    // resolve it through DataGroups.
                                    _DataModel.DataGroups.Add(_DataGroup);
                                    _DataModel.ExternalDataGroups.DataGroups.Add(_DataGroup);
                                    _Reader.Skip();
                                }
                            }
                        }
                        _Reader.Close();
                    }
                }
            }

            // View groups are parsed only after every data group has been loaded.
            if (_DataGroupReader != null)
                DeserializeDataViews(_DataGroupReader, model);
        }

        /// <summary>
        /// Returns an empty PortalDataModel for Deserialize to fill.
        /// </summary>
        public override IBaseModel CreateInstance()
        {
            return new PortalDataModel();
        }

        /// <summary>
        /// Reads the view groups through the buffered reader and closes that reader when done, even
        /// if an error occurs. Each view serializer gets the complete DataGroups collection so that
        /// it can resolve references to groups by name.
        /// </summary>
        private void DeserializeDataViews(XmlReader reader, IBaseModel model)
        {
            XmlReader _Reader = null;
            try
            {
                PortalDataModel _DataModel = (PortalDataModel)model;
                _Reader = reader;
                // The buffered text begins with the collection element, so this lands on its
                // opening tag.
                if (_Reader.ReadToFollowing("DataViewGroupCollection"))
                {
                    while (_Reader.Read())
                    {
                        if (_Reader.NodeType == XmlNodeType.Element)
                        {
                            if (_Reader.Name == typeof(DataViewGroup).Name)
                            {
                                XmlReader _XReader = _Reader.ReadSubtree();
                                IDataViewGroup _ViewGroup = new DataViewGroup();
                                CDataViewGroupSerializer _GS = new CDataViewGroupSerializer();
                                // The cast requires the model's DataGroups to be a
                                // DataGroupCollection. The view serializer uses it to match group
                                // references by name.
                                _GS.DataGroups = (DataGroupCollection)_DataModel.DataGroups;
                                _GS.Deserialize(_XReader, _ViewGroup);
                                _DataModel.DataViewGroups.Add(_ViewGroup);
                            }
                        }
                    }
                }
            }
            finally
            {
                if (_Reader != null)
                    _Reader.Close();
            }
        }
    }
}
