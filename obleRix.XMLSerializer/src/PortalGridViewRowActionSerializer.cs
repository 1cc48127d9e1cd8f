/*
 * Converts a plain grid row action to and from XML as five string fields inside the model's
 * element: Process, Transition, Node, Text and STR_ID. Serialize brackets them with WriteStartBase
 * and WriteEndBase. Deserialize begins with ReadStartBase and finds each field with forward-only
 * ReadToFollowing calls in the write order. An empty element leaves its property unchanged.
 */
using System.Xml;
using PortalBuilder.Model;

namespace PortalBuilder.XMLSerializer
{
    public class PortalGridViewRowActionSerializer:CModelSerializer
    {
        public PortalGridViewRowActionSerializer()
            : base()
        {

        }

        /// <summary>
        /// No base.Serialize call here, so the element holds only these five fields besides what
        /// WriteStartBase writes.
        /// </summary>
        public override void Serialize(CPortalXMLWriter writer, IBaseModel model)
        {
            WriteStartBase(writer, model);

            IPortalGridViewRowAction rowAction = model as IPortalGridViewRowAction;

            writer.WriteStartElement("Process");
            writer.WriteString(rowAction.Process);
            writer.WriteEndElement();

            writer.WriteStartElement("Transition");
            writer.WriteString(rowAction.Transition);
            writer.WriteEndElement();

            // Node alone goes through WriteFullElement, yet it is read back as a plain string like
            // the others.
            WriteFullElement(writer, "Node", rowAction.Node);

            writer.WriteStartElement("Text");
            writer.WriteString(rowAction.Text);
            writer.WriteEndElement();

            writer.WriteStartElement("STR_ID");
            writer.WriteString(rowAction.STR_ID);
            writer.WriteEndElement();

            WriteEndBase(writer);
        }

        /// <summary>
        /// Starts with ReadStartBase rather than base.Deserialize, mirroring its own write side.
        /// </summary>
        public override void Deserialize(XmlReader reader, IBaseModel model)
        {
            ReadStartBase(reader, model);

            IPortalGridViewRowAction rowAction = model as IPortalGridViewRowAction;

            //Process
            if (reader.ReadToFollowing("Process"))
            {
                if (!reader.IsEmptyElement) rowAction.Process = reader.ReadElementContentAsString();
            }

            //Transition
            if (reader.ReadToFollowing("Transition"))
            {
                if (!reader.IsEmptyElement) rowAction.Transition = reader.ReadElementContentAsString();
            }

            //Node
            if (reader.ReadToFollowing("Node"))
            {
                if (!reader.IsEmptyElement) rowAction.Node = reader.ReadElementContentAsString();
            }

            //Text
            if (reader.ReadToFollowing("Text"))
            {
                if (!reader.IsEmptyElement) rowAction.Text = reader.ReadElementContentAsString();
            }

            //STR_ID
            if (reader.ReadToFollowing("STR_ID"))
            {
                if (!reader.IsEmptyElement) rowAction.STR_ID = reader.ReadElementContentAsString();
            }

        }

        /// <summary>
        /// Returns the empty PortalGridViewRowAction that callers fill through Deserialize.
        /// </summary>
        public override IBaseModel CreateInstance()
        {
            return new PortalGridViewRowAction();
        }
    }
}
