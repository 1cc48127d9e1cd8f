/*
 * Writes a process node as XML and reads it back: its name, page UMID, process UMID and
 * transitions. Each transition is handed to a new CNodeTransitionSerializer. On reading, those
 * serializers are kept in TransitionSerializers so a caller can later use the start and end UMIDs
 * they collected. The page is matched by UMID against Pages, which must be set before Deserialize.
 * The process is not looked up; it comes from the argument passed in.
 */
namespace PortalBuilder.XMLSerializer
{
    using System.Collections;
    using System.Xml;
    using PortalBuilder.Model;
    
    
    /// <summary>
    /// Deserialize/Serialize the Node to a xmlreader/writer.
    /// </summary>
    internal class CProcessNodeSerializer : CModelSerializer
    {
        #region attributes

        /// <summary>
        /// Nodes and Processes are read only by GetNode and GetProcess.
        /// </summary>
        ProcessNodeCollection m_Nodes = null;
        PortalPageCollection m_Pages = null;
        PortalProcessCollection m_Processes = null;
        /// <summary>
        /// Cleared at the start of each non-empty Transitions read, so it holds only the
        /// serializers of the last node deserialized.
        /// </summary>
        ArrayList m_SerializerList = new ArrayList();

        #endregion

        public CProcessNodeSerializer()
        {
        }

        public override void Serialize(CPortalXMLWriter writer, IBaseModel model)
        {
            IProcessNode _Node = model as IProcessNode;

            WriteStartBase(writer, model);

            WriteFullElement(writer, "Name", _Node.Name);
            
            // A node without a page is written with an empty PageUMID value.
            if (_Node.Page != null)
                WriteFullElement(writer, "PageUMID", _Node.Page.UMID);
            else
                WriteFullElement(writer, "PageUMID", "");
            // Process is dereferenced without a check, so every node must have one before it is
            // written.
            WriteFullElement(writer, "ProcessUMID", _Node.Process.UMID);

            writer.WriteStartElement("Transitions");
            try
            {
                try
                {
                    foreach (INodeTransition _Transition in _Node.TransitionCollection)
                    {
                        try
                        {
                            CNodeTransitionSerializer _NTS = new CNodeTransitionSerializer();
                            _NTS.Serialize(writer, _Transition);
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
            
            WriteEndBase(writer);
        }

        /// <summary>
        /// The ProcessUMID value itself is never read. If the element is present and not empty, the
        /// node's Process is set to the process argument.
        /// </summary>
        public void Deserialize(XmlReader reader, IBaseModel model, IBaseModel process)
        {
            IProcessNode _Node = model as IProcessNode;

            ReadStartBase(reader, model);

            if (reader.ReadToFollowing("Name"))
            {
                if (!reader.IsEmptyElement)
                {
                    _Node.Name = reader.ReadElementContentAsString();
                }
            }

            if (reader.ReadToFollowing("PageUMID"))
            {
                if (!reader.IsEmptyElement)
                {
                    // GetPage returns null when Pages is unset or no page matches, which leaves
                    // the node without a page.
                    _Node.Page = GetPage(reader.ReadElementContentAsString());
                }
            }

            if (reader.ReadToFollowing("ProcessUMID"))
            {
                if (!reader.IsEmptyElement)
                {
                    _Node.Process = (IPortalProcess)process;
                }
            }

            if (reader.ReadToFollowing("Transitions"))
            {
                if (!reader.IsEmptyElement)
                {
                    this.m_SerializerList.Clear();
                    
                    XmlReader _Reader = reader.ReadSubtree();
                    try
                    {
                        while (_Reader.Read())
                        {
                            if (_Reader.NodeType == XmlNodeType.Element)
                            {
                                if (_Reader.Name == typeof(NodeTransition).Name)
                                {
                                    // A fresh serializer is needed for each transition because it
                                    // keeps that transition's start and end UMIDs.
                                    CNodeTransitionSerializer _NTS = new CNodeTransitionSerializer();
                                    NodeTransition _Tran = new NodeTransition();
                                    _NTS.Deserialize(_Reader, _Tran);
                                    _Node.TransitionCollection.Add(_Tran);
                                    m_SerializerList.Add(_NTS);
                                }
                            }
                        }
                    }
                    finally
                    {
                        // Closing the subtree reader moves the outer reader to the end of
                        // Transitions.
                        if (_Reader != null)
                            _Reader.Close();
                    }
                }
            }
                        
        }

        public ProcessNodeCollection Nodes
        {
            get { return m_Nodes; }
            set { m_Nodes = value; }
        }

        public PortalPageCollection Pages
        {
            get { return m_Pages; }
            set { m_Pages = value; }
        }

        public PortalProcessCollection Processes
        {
            get { return m_Processes; }
            set { m_Processes = value; }
        }

        public ArrayList TransitionSerializers
        {
            get { return this.m_SerializerList; }
        }

        /// <summary>
        /// Returns the first page with a matching UMID, or null when Pages is unset or nothing
        /// matches.
        /// </summary>
        private IPortalPage GetPage(string UMID)
        {
            if (m_Pages == null)
                return null;
            IPortalPage _Page = null;
            foreach (IPortalPage _TempPage in m_Pages)
            {
                if (_TempPage.UMID == UMID)
                {
                    _Page = _TempPage;
                    break;
                }
            }
            return _Page;
        }

        /// <summary>
        /// Same linear search over Processes.
        /// </summary>
        private IPortalProcess GetProcess(string UMID)
        {
            if (m_Processes == null)
                return null;
            IPortalProcess _Process = null;
            foreach (IPortalProcess _TempProcess in m_Processes)
            {
                if (_TempProcess.UMID == UMID)
                {
                    _Process = _TempProcess;
                    break;
                }
            }
            return _Process;
        }
        /// <summary>
        /// Same linear search over Nodes; every element must be a ProcessNode because of the cast
        /// in foreach.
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
