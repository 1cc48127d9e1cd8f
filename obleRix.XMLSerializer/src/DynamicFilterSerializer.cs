/*
 * Writes a DynamicFilter to XML and reads it back, adding the data group name, the data grid view
 * ID and the filter criteria to the base serializer's content. Serialize puts the base content and
 * these elements between WriteStartBase and WriteEndBase. Deserialize reads the base content
 * first, then scans forward for each element in the order they were written.
 */
using System.Xml;
using PortalBuilder.Model;
using PortalBuilder.XMLSerializer;

namespace PortalBuilder.XMLSerializer
{
    public class DynamicFilterSerializer : CModelSerializer
    {
        #region Destructors
        public DynamicFilterSerializer()
        {

        }

        ~DynamicFilterSerializer()
        {
        }
        #endregion

        #region Methods
        public override void Serialize(CPortalXMLWriter writer, IBaseModel model)
        {
            // The cast throws InvalidCastException when the model passed in is not a
            // DynamicFilter.
            DynamicFilter myModel = (DynamicFilter)model;

            WriteStartBase(writer, model);

            base.Serialize(writer, model);

            WriteFullElement(writer, "DataGroupName", myModel.DataGroupName);

            WriteFullElement(writer, "DataGridViewID", myModel.DataGridViewID);

            writer.WriteStartElement("FilterCriteria");
            foreach (PortalBuilder.Base.DBCriteriaItem cri in myModel.FilterCriteria.DBCriteriaItemsCollection)
            {
                writer.WriteStartElement("Item");
                WriteFullElement(writer, "ColumnName", cri.ColumnName);
                WriteFullElement(writer, "Operator", cri.Operator);
                WriteFullElement(writer, "Value", cri.Value);
                WriteFullElement(writer, "ValueOperator", cri.ValueOperator);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();

            WriteEndBase(writer);
        }

        public override void Deserialize(XmlReader reader, IBaseModel model)
        {
            DynamicFilter myModel = (DynamicFilter)model;

            base.Deserialize(reader, model);

            // ReadToFollowing only moves forward, so DataGroupName must be read before
            // DataGridViewID, the order Serialize writes them in. An empty or missing element
            // leaves the property at its current value.
            if (reader.ReadToFollowing("DataGroupName") && !reader.IsEmptyElement)
                myModel.DataGroupName = reader.ReadElementContentAsString();

            if (reader.ReadToFollowing("DataGridViewID") && !reader.IsEmptyElement)
                myModel.DataGridViewID = reader.ReadElementContentAsString();

            if (reader.ReadToFollowing("FilterCriteria") && !reader.IsEmptyElement)
            {
                XmlReader items = reader.ReadSubtree();
                while (items.Read())
                {
                    if (items.NodeType == XmlNodeType.Element && items.Name == "Item")
                    {
                        PortalBuilder.Base.DBCriteriaItem cri = new PortalBuilder.Base.DBCriteriaItem();
                        if (items.ReadToFollowing("ColumnName") && !items.IsEmptyElement)
                            cri.ColumnName = items.ReadElementContentAsString();
                        if (items.ReadToFollowing("Operator") && !items.IsEmptyElement)
                            cri.Operator = items.ReadElementContentAsString();
                        if (items.ReadToFollowing("Value") && !items.IsEmptyElement)
                            cri.Value = items.ReadElementContentAsString();
                        if (items.ReadToFollowing("ValueOperator") && !items.IsEmptyElement)
                            cri.ValueOperator = items.ReadElementContentAsString();
                        myModel.FilterCriteria.DBCriteriaItemsCollection.Add(cri);
                    }
                }
                items.Close();
            }
        }

        /// <summary>
        /// Returns a blank DynamicFilter, which Deserialize can then fill from the reader.
        /// </summary>
        public override IBaseModel CreateInstance()
        {
            return new DynamicFilter();
        }
        #endregion
    }
}
