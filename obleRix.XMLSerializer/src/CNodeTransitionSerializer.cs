/*
 * Writes a node transition as XML and reads the same layout back: start and end node UMIDs, its
 * actions, its name, and its permission items with their role numbers. Each action is handed to a
 * new CActionSerializer. On reading, the action manager creates each action from its element name.
 * The start and end UMIDs are not turned into nodes while reading. They are kept in this instance
 * and exposed through StartNodeUMID and EndNodeUMID, so each transition needs its own serializer
 * instance. Every lookup uses ReadToFollowing, which only moves forward, so elements must appear
 * in the order Serialize writes them.
 */
namespace PortalBuilder.XMLSerializer
{
    using System.Xml;

    using PortalBuilder.Model;
    using PortalBuilder.Actions;

    /// <summary>
    /// Deserialize/Serialize the node transition to a xmlreader/writer.
    /// </summary>
    class CNodeTransitionSerializer : CModelSerializer
    {
        #region attributes

        /// <summary>
        /// Set through Nodes and read only by GetNode; while it is null, GetNode returns null.
        /// </summary>
        private ProcessNodeCollection m_Nodes = null;
        /// <summary>
        /// Filled by Deserialize and left empty when the element is missing or has no content.
        /// </summary>
        private string m_StartNodeUMID = string.Empty;
        private string m_EndNodeUMID = string.Empty;
        
        #endregion

        public CNodeTransitionSerializer()
        {
        }

        public override void Serialize(CPortalXMLWriter writer, IBaseModel model)
        {
            INodeTransition _Transition = model as INodeTransition;

            WriteStartBase(writer, model);

            // Both StartNode and EndNode are dereferenced without a check, so a transition must
            // have both set before it is written.
            WriteFullElement(writer, "StartNodeUMID", _Transition.StartNode.UMID);
            WriteFullElement(writer, "EndNodeUMID", _Transition.EndNode.UMID);

            // The finally block closes Actions even when an action fails to serialize, keeping the
            // element nesting balanced.
            writer.WriteStartElement("Actions");
            try
            {
                try
                {
                    foreach (CAction _Action in _Transition.Actions)
                    {
                        try
                        {
                            CActionSerializer _AS = new CActionSerializer();
                            _AS.Serialize(writer, _Action);
                        }
                        catch
                        {
                            throw;
                        }
                        finally
                        {

                        }
                    }
                }
                catch
                {
                    throw;
                }
            }
            finally
            {
                writer.WriteEndElement();
            }

            WriteFullElement(writer, "Name", _Transition.Name);

            // Example layout: an item with PermissionID 5 and roles 1 and 2 is written as
            // RequestPermissionItem containing PermissionID 5 and a Roles element holding Role 1
            // and Role 2, all inside PermissionItems.
            writer.WriteStartElement("PermissionItems");
            foreach (IRequestPermissionItem Item in _Transition.PermissionItems)
            {
                writer.WriteStartElement("RequestPermissionItem");
                WriteFullElement(writer, "PermissionID", Item.PermissionID);

                writer.WriteStartElement("Roles");
                foreach (int _Role in Item.Roles)
                {
                    WriteFullElement(writer, "Role", _Role);
                }
                writer.WriteEndElement();

                writer.WriteEndElement();
            }
            writer.WriteEndElement();

            WriteEndBase(writer);
        }

        public override void Deserialize(XmlReader reader, IBaseModel model)
        {
            INodeTransition _Transition = model as INodeTransition;

            ReadStartBase(reader, model);

            // If this element is absent, ReadToFollowing keeps scanning forward and can pass over
            // the later elements, so the order written by Serialize matters.
            if (reader.ReadToFollowing("StartNodeUMID"))
            {
                if (!reader.IsEmptyElement)
                {
                    m_StartNodeUMID = reader.ReadElementContentAsString();
                }
            }

            if (reader.ReadToFollowing("EndNodeUMID"))
            {
                if (!reader.IsEmptyElement)
                {
                    m_EndNodeUMID = reader.ReadElementContentAsString();
                }
            }

            if (reader.ReadToFollowing("Actions"))
            {
                // The subtree reader limits the loop to the Actions element. Closing it leaves the
                // outer reader on the Actions end tag, so the search for Name starts after the
                // actions.
                XmlReader _Reader = reader.ReadSubtree();
                try
                {
                    while (_Reader.Read())
                    {
                        // Every element in the subtree is offered to the action manager, starting
                        // with Actions itself. Elements for which it returns null are passed over.
                        if (_Reader.NodeType == XmlNodeType.Element)
                        {
                            IAction _Action = null;
                            string _Name = _Reader.Name;

                            _Action = oXActionManager.Manager.CreateIntsance(_Name);
                            if (_Action != null)
                            {
                                CActionSerializer _AS = new CActionSerializer();
                                // The action serializer reads forward on this same subtree reader,
                                // so the loop continues from wherever that read stopped.
                                _AS.Deserialize(_Reader, _Action);
                                _Transition.Actions.Add(_Action);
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

            if (reader.ReadToFollowing("Name"))
            {
                if (!reader.IsEmptyElement)
                    _Transition.Name = reader.ReadElementContentAsString();
            }

            if (reader.ReadToFollowing("PermissionItems"))
            {
                XmlReader _Reader = reader.ReadSubtree();
                try
                {
                    while (_Reader.Read())
                    {
                        if (_Reader.NodeType == XmlNodeType.Element)
                        {
                            if (_Reader.Name == "RequestPermissionItem")
                            {
                                // Each RequestPermissionItem gets its own subtree. The new item is
                                // added after that subtree is read, even when it had no
                                // PermissionID or roles.
                                XmlReader _SubReader = _Reader.ReadSubtree();
                                try
                                {
                                    IRequestPermissionItem _Item = new CRequestPermissionItem();
                                    while (_SubReader.Read())
                                    {
                                        // ReadElementContentAsInt already moves to the next node,
                                        // which is why the Roles test below is a separate if and
                                        // not an else.
                                        if (_SubReader.Name == "PermissionID")
                                        {
                                            if (!_SubReader.IsEmptyElement)
                                                _Item.PermissionID = _SubReader.ReadElementContentAsInt();
                                        }
                                        if (_SubReader.Name == "Roles")
                                        {
                                            XmlReader _Reader3 = _SubReader.ReadSubtree();
                                            try
                                            {
                                                // Role elements with content are consumed by
                                                // ReadElementContentAsInt, which advances the reader
                                                // itself. Every other node, including an empty Role,
                                                // is stepped over with Read. For example, Role 1
                                                // followed by Role 2 adds 1 and then 2 to Roles.
                                                while (!_Reader3.EOF)
                                                {
                                                    if (_Reader3.NodeType == XmlNodeType.Element && _Reader3.Name == "Role" && !_Reader3.IsEmptyElement)
                                                    {
                                                        _Item.Roles.Add(_Reader3.ReadElementContentAsInt());
                                                    }
                                                    else if (!_Reader3.Read())
                                                    {
                                                        break;
                                                    }
                                                }
                                            }
                                            finally
                                            {
                                                if (_Reader3 != null)
                                                    _Reader3.Close();
                                            }
                                        }
                                    }

                                    _Transition.PermissionItems.Add(_Item);
                                }
                                finally
                                {
                                    if (_SubReader != null)
                                        _SubReader.Close();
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

        /// <summary>
        /// Collection searched by GetNode when matching a UMID to a node.
        /// </summary>
        public ProcessNodeCollection Nodes
        {
            get { return m_Nodes; }
            set { m_Nodes = value; }
        }

        /// <summary>
        /// Holds the value from the most recent Deserialize on this instance.
        /// </summary>
        public string StartNodeUMID
        {
            get { return m_StartNodeUMID; }
        }

        public string EndNodeUMID
        {
            get { return m_EndNodeUMID; }
        }

        /// <summary>
        /// Returns the first node whose UMID equals the argument, or null when Nodes is unset or
        /// nothing matches. Every element must be a ProcessNode because of the cast in foreach.
        /// </summary>
        private IProcessNode GetNode(string UMID)
        {
            if (m_Nodes == null)
                return null;

            IProcessNode _Node = null;
            foreach (ProcessNode _TempNode in m_Nodes)
            {
                if (_TempNode.UMID == UMID)
                {
                    _Node = _TempNode;
                    break;
                }
            }
            return _Node;
        }
    }
}
