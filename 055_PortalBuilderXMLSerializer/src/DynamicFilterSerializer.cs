/*
 * Writes a DynamicFilter to XML and reads it back, adding the data group name and data grid view
 * ID to the base serializer's content. Serialize puts the base content and these two elements
 * between WriteStartBase and WriteEndBase. Deserialize reads the base content first, then scans
 * forward for each element in the order they were written.
 */
using System.Xml;
using PortalBuilder.Base.Entities;
using PortalBuilder.Base.Enumerators;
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
