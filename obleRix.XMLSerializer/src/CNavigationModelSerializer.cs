/*
 * Writes a navigation model to XML as its base wrapper, Name, a RootNode element holding the root
 * node, and STR_ID, then reads the same layout back into an existing model. Reading moves forward
 * with ReadToFollowing, so the three elements must appear in that order. The root node is filled
 * in place by a node serializer that receives this object's Pages.
 */
using System.Xml;
using PB = PortalBuilder;

namespace PortalBuilder.XMLSerializer
{
    internal class CNavigationModelSerializer : CModelSerializer
   {

        /// <summary>
        /// Page collection handed to the node serializer during Deserialize only; it stays null
        /// unless a caller sets Pages first.
        /// </summary>
        private PB.Model.PortalPageCollection m_Pages = null;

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


        public CNavigationModelSerializer()
        {

        }

        public override void Serialize(CPortalXMLWriter writer, PB.Model.IBaseModel model)
        {
            PB.Model.INavigationModel lmodel = (PB.Model.INavigationModel)model;
            
            this.WriteStartBase(writer, model);

            this.WriteFullElement(writer, "Name", lmodel.Name);

            writer.WriteStartElement("RootNode");
            // The finally closes RootNode even if node serialization throws, keeping the element
            // nesting balanced.
            try
            {
                CNavigationNodeSerializer serializer = new CNavigationNodeSerializer();
                serializer.Serialize(writer, lmodel.RootNode);
            }
            finally
            {
                writer.WriteEndElement();
            }

            this.WriteFullElement(writer, "STR_ID", lmodel.STR_ID);
            this.WriteEndBase(writer);
            writer.Flush();
        }

        public override void Deserialize(XmlReader reader, PB.Model.IBaseModel model)
        {
            PB.Model.INavigationModel lmodel = (PB.Model.INavigationModel)model;
            this.ReadStartBase(reader, model);

            // An empty Name element is skipped, leaving the model's existing value.
            if (reader.ReadToFollowing("Name"))
            {
                if (!reader.IsEmptyElement)
                    lmodel.Name = reader.ReadElementContentAsString();
            }

            if (reader.ReadToFollowing("RootNode"))
            {
                if (!reader.IsEmptyElement)
                {
                    CNavigationNodeSerializer serializer = new CNavigationNodeSerializer();
                    serializer.Pages = this.Pages;
                    serializer.Deserialize(reader, lmodel.RootNode);
                }
            }

            if (reader.ReadToFollowing("STR_ID"))
            {
                if (!reader.IsEmptyElement)
                    lmodel.STR_ID = reader.ReadElementContentAsString();
            }
        }

    }
}
