/*
 * Converts a confirm-button model to XML and back. Serialize writes the base model data followed
 * by Process, Transition, Node, ConfirmMsg and STR_ID_Confrim; Process and Transition go out
 * directly through WriteString, the other three through WriteFullElement. Deserialize calls the
 * base reader and then looks for each of the five elements in turn with ReadToFollowing. That call
 * only moves forward, so the reading order must stay the same as the writing order.
 */
using System.Xml;

using PortalBuilder;
using PortalBuilder.Model;
using PortalBuilder.Base;

namespace PortalBuilder.XMLSerializer
{
    public class CButtonConfirmSerializer :CModelSerializer
    {
        public CButtonConfirmSerializer()
            : base()
        {

        }

        public override void Serialize(CPortalXMLWriter writer, IBaseModel model)
        {
            CButtonConfrim actionControl = (CButtonConfrim)model;

            WriteStartBase(writer, model);
            base.Serialize(writer, model);

            writer.WriteStartElement("Process");
            writer.WriteString(actionControl.Process);
            writer.WriteEndElement();

            writer.WriteStartElement("Transition");
            writer.WriteString(actionControl.Transition);
            writer.WriteEndElement();

            WriteFullElement(writer,"Node",actionControl.Node);      
            WriteFullElement(writer,"ConfirmMsg",actionControl.ConfirmMsg);
            WriteFullElement(writer, "STR_ID_Confrim", actionControl.STR_ID_Confrim);
            WriteEndBase(writer);
        }

        public override void Deserialize(XmlReader reader, IBaseModel model)
        {
            CButtonConfrim actionControl = (CButtonConfrim)model;
            base.Deserialize(reader, model);

            // An element written with no content is passed over by the IsEmptyElement check, so
            // the property keeps the value the model already had; the same holds for the four
            // reads below.
            if (reader.ReadToFollowing("Process"))
            {
                if (!reader.IsEmptyElement)
                    actionControl.Process = reader.ReadElementContentAsString();
            }

            if (reader.ReadToFollowing("Transition"))
            {
                if (!reader.IsEmptyElement)
                    actionControl.Transition = reader.ReadElementContentAsString();
            }
            if (reader.ReadToFollowing("Node"))
            {
                if (!reader.IsEmptyElement)
                    actionControl.Node = reader.ReadElementContentAsString();
            }
           
            if (reader.ReadToFollowing("ConfirmMsg"))
            {
                if (!reader.IsEmptyElement)
                    actionControl.ConfirmMsg = reader.ReadElementContentAsString();
            }

            if (reader.ReadToFollowing("STR_ID_Confrim"))
            {
                if (!reader.IsEmptyElement)
                    actionControl.STR_ID_Confrim = reader.ReadElementContentAsString();
            }
            
        }
        /// <summary>
        /// Returns a blank model that Deserialize can then fill.
        /// </summary>
        public override IBaseModel CreateInstance()
        {
            return new CButtonConfrim();
        }
    }
}
