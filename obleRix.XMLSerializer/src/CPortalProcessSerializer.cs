/*
 * Writes a portal process to XML as ProcessName, a Nodes list with one entry per process node, and
 * the UMIDs of its start and current nodes, then reads that layout back. On reading, each node is
 * built by its own process node serializer, which is kept in NodeSerializers alongside the node
 * added to the process. The start and current UMIDs are only stored as strings here and exposed
 * through StartNodeUMID and CurrentNodeUMID; they are not turned back into node references.
 * Elements are read forward in written order, so that order must hold.
 */
using System.Xml;
using PB = PortalBuilder;

namespace PortalBuilder.XMLSerializer
{
    internal class CPortalProcessSerializer : CModelSerializer
    {

        private PB.Model.PortalPageCollection m_Pages;

        /// <summary>
        /// Holds the node serializers from the last Deserialize, in the same order as the nodes
        /// appended to the process; it is cleared at the start of each Nodes read.
        /// </summary>
        private System.Collections.ArrayList m_SerializerList = new System.Collections.ArrayList();
        private string m_StartNodeUMID = string.Empty;
        private string m_CurrentNodeUMID = string.Empty;

        public System.Collections.ArrayList NodeSerializers
        {
            get
            {
                return this.m_SerializerList;
            }
        }

        public PB.Model.PortalPageCollection Pages
        {
            get
            {
                return this.m_Pages;
            }
            set
            {
                this.m_Pages = value;
            }
        }

        public CPortalProcessSerializer()
        {

        }

        public override void Serialize(CPortalXMLWriter writer, PB.Model.IBaseModel model)
        {
            PB.Model.IPortalProcess lmodel = (PB.Model.IPortalProcess)model;

            this.WriteStartBase(writer, model);
            this.WriteFullElement(writer, "ProcessName", lmodel.ProcessName);

            writer.WriteStartElement("Nodes");
            try
            {
                foreach (PB.Model.IProcessNode obj in lmodel.Nodes)
                {
                    CProcessNodeSerializer serializer = new CProcessNodeSerializer();
                    serializer.Serialize(writer, obj);
                }
            }
            finally {
                writer.WriteEndElement();
            }

            // A missing start node is written as an empty UMID, so the element is still present in
            // the output.
            string startUMID = string.Empty;
            if (lmodel.StartNode != null)
                startUMID = lmodel.StartNode.UMID;

            this.WriteFullElement(writer, "StartNodeUMID", startUMID);

            string umid = string.Empty;
            if (lmodel.CurrentNode != null)
                umid = lmodel.CurrentNode.UMID;

            this.WriteFullElement(writer, "CurrentNodeUMID", umid);
            this.WriteEndBase(writer);
        }

        public override void Deserialize(XmlReader reader, PB.Model.IBaseModel model)
        {
            PB.Model.IPortalProcess lmodel = (PB.Model.IPortalProcess)model;
            this.ReadStartBase(reader, model);

            if (reader.ReadToFollowing("ProcessName"))
            {
                if (!reader.IsEmptyElement)
                {
                    lmodel.ProcessName = reader.ReadElementContentAsString();
                }
            }

            if (reader.ReadToFollowing("Nodes"))
            {
                if (!reader.IsEmptyElement) {

                    // A subtree reader confines the loop to the Nodes element; closing it in the
                    // finally moves the outer reader past Nodes, so the UMID lookups below start
                    // after it.
                    XmlReader sr = reader.ReadSubtree();
                    try
                    {
                        this.m_SerializerList.Clear();

                        while (sr.Read())
                        {
                            if (sr.NodeType == XmlNodeType.Element)
                            {
                                // Only elements named after the ProcessNode type start a node; the
                                // Nodes element itself, which the subtree reader returns first,
                                // fails this test and is skipped.
                                if (sr.Name == typeof(PB.Model.ProcessNode).Name)
                                {
                                    CProcessNodeSerializer serializer = new CProcessNodeSerializer();
                                    PB.Model.ProcessNode node = new PB.Model.ProcessNode();
                                    serializer.Pages = this.m_Pages;
                                    // The subtree reader is passed on, so the node serializer reads
                                    // from the position the subtree has reached and stays within
                                    // Nodes; the extra third argument is the owning process.
                                    serializer.Deserialize(sr, node, lmodel);
                                    this.m_SerializerList.Add(serializer);
                                    // The node is appended after its own deserialization, so Nodes
                                    // keeps document order.
                                    lmodel.Nodes.Add(node);
                                }
                            }
                        }
                    }
                    finally
                    {
                        if (sr != null)
                            sr.Close();
                    }

                }
            }

            if (reader.ReadToFollowing("StartNodeUMID"))
            {
                if (!reader.IsEmptyElement)
                {
                    // Kept as text; with no StartNodeUMID element, or an empty one, the earlier
                    // value stays, which is an empty string on a new instance.
                    this.m_StartNodeUMID = reader.ReadElementContentAsString();
                }
            }

            if (reader.ReadToFollowing("CurrentNodeUMID"))
            {
                if (!reader.IsEmptyElement)
                {
                    this.m_CurrentNodeUMID = reader.ReadElementContentAsString();
                }
            }
            
        }

        public string StartNodeUMID
        {
            get
            {
                return this.m_StartNodeUMID;
            }
        }

        public string CurrentNodeUMID
        {
            get
            {
                return this.m_CurrentNodeUMID;
            }
        }

    }
}
