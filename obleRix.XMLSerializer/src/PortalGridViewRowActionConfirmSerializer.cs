/*
 * Converts a grid row action that asks for confirmation to and from XML, as seven string fields
 * inside the model's element: Process, Transition, Node, Text, STR_ID, ConfirmMsg and
 * STR_ID_Confrim. Serialize opens the element with WriteStartBase, writes the fields in that order
 * and closes it. Deserialize starts with ReadStartBase and then finds each field with forward-only
 * ReadToFollowing calls in the same order. CreateInstance supplies the empty
 * PortalGridViewRowActionConfirm that callers pass into Deserialize.
 */
using System.Xml;
using PortalBuilder.Model;

namespace PortalBuilder.XMLSerializer
{
    public class PortalGridViewRowActionConfirmSerializer:CModelSerializer
    {
        public PortalGridViewRowActionConfirmSerializer()
            : base()
        {

        }
        /// <summary>
        /// base.Serialize is not called, so the element holds only what WriteStartBase produces
        /// plus these fields.
        /// </summary>
        public override void Serialize(CPortalXMLWriter writer, IBaseModel model)
        {
            WriteStartBase(writer, model);

            IPortalGridViewRowActionConfirm rowActionConfirm=model as IPortalGridViewRowActionConfirm;

            writer.WriteStartElement("Process");
            writer.WriteString(rowActionConfirm.Process);
            writer.WriteEndElement();

            writer.WriteStartElement("Transition");
            writer.WriteString(rowActionConfirm.Transition);
            writer.WriteEndElement();

            // Node and the two confirm fields go through WriteFullElement rather than the start,
            // string and end calls, but Deserialize reads all of them back as plain strings.
            WriteFullElement(writer, "Node", rowActionConfirm.Node);

            writer.WriteStartElement("Text");
            writer.WriteString(rowActionConfirm.Text);
            writer.WriteEndElement();

            writer.WriteStartElement("STR_ID");
            writer.WriteString(rowActionConfirm.STR_ID);
            writer.WriteEndElement();

            WriteFullElement(writer, "ConfirmMsg", rowActionConfirm.ConfirmMsg);
            WriteFullElement(writer, "STR_ID_Confrim", rowActionConfirm.STR_ID_Confrim);
            
            WriteEndBase(writer);
        }

        /// <summary>
        /// ReadStartBase pairs with WriteStartBase on the write side; the searches below then run
        /// forward from wherever it leaves the reader.
        /// </summary>
        public override void Deserialize(XmlReader reader, IBaseModel model)
        {
            ReadStartBase(reader, model);

            IPortalGridViewRowActionConfirm rowActionConfirm = model as IPortalGridViewRowActionConfirm;

            //Process
            if (reader.ReadToFollowing("Process"))
            {
                if (!reader.IsEmptyElement) rowActionConfirm.Process = reader.ReadElementContentAsString();
            }

            //Transition
            if (reader.ReadToFollowing("Transition"))
            {
                if (!reader.IsEmptyElement) rowActionConfirm.Transition = reader.ReadElementContentAsString();
            }

            //Node
            if (reader.ReadToFollowing("Node"))
            {
                if (!reader.IsEmptyElement) rowActionConfirm.Node = reader.ReadElementContentAsString();
            }

            //Text
            if (reader.ReadToFollowing("Text"))
            {
                if (!reader.IsEmptyElement) rowActionConfirm.Text = reader.ReadElementContentAsString();
            }

            //STR_ID
            if (reader.ReadToFollowing("STR_ID"))
            {
                // ReadToFollowing compares whole names, so this finds STR_ID and not
                // STR_ID_Confrim.
                if (!reader.IsEmptyElement) rowActionConfirm.STR_ID = reader.ReadElementContentAsString();
            }

            //ConfirmMsg
            if (reader.ReadToFollowing("ConfirmMsg"))
            {
                if (!reader.IsEmptyElement) rowActionConfirm.ConfirmMsg = reader.ReadElementContentAsString();
            }

            //STR_ID_Confrim
            if (reader.ReadToFollowing("STR_ID_Confrim"))
            {
                if (!reader.IsEmptyElement) rowActionConfirm.STR_ID_Confrim = reader.ReadElementContentAsString();
            }
        }

        public override IBaseModel CreateInstance()
        {
            return new PortalGridViewRowActionConfirm();
        }
    }
}
