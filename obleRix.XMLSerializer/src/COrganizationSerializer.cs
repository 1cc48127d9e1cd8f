/*
 * Writes an organization's fields as child elements between the base start and end, and reads them
 * back in the same order. Deserialize finds each field with ReadToFollowing, which only moves
 * forward, so fields must come in the order Serialize writes them. A field that is missing sends
 * the reader to the end of its input, and every field after it is then left unread.
 */
namespace PortalBuilder.XMLSerializer
{
    using System.Xml;
    using PortalBuilder.Model;
    

    /// <summary>
    /// Deserialize/Serialize a organization to a xmlreader/writer.
    /// </summary>
    class COrganizationSerializer : CModelSerializer
    {
        public COrganizationSerializer()
        {
        }

        /// <summary>
        /// Serialize the organizations data into the writer.
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="model"></param>
        public override void Serialize(CPortalXMLWriter writer, IBaseModel model)
        {
            // The as cast gives null for a model that is not an IOrganization, and the first
            // property access then throws NullReferenceException.
            IOrganization _Organization = model as IOrganization;

            // All fields are written between WriteStartBase and WriteEndBase, in the order that
            // Deserialize expects.
            WriteStartBase(writer, model);

            WriteFullElement(writer, "Address", _Organization.Address);
            WriteFullElement(writer, "Description", _Organization.Description);
            // ID comes between Description and Name, and Deserialize reads it as an int at this
            // position.
            WriteFullElement(writer, "ID", _Organization.ID);
            WriteFullElement(writer, "Name", _Organization.Name);
            
            // The contact fields follow Name; keep this order in step with the lookups in
            // Deserialize.
            WriteFullElement(writer, "WebSite", _Organization.WebSite);
            WriteFullElement(writer, "Email", _Organization.Email);
            WriteFullElement(writer, "Phone", _Organization.Phone);
            WriteFullElement(writer, "Fax", _Organization.Fax);

            WriteEndBase(writer);
        }

        /// <summary>
        /// Deserializes a organization from a reader.
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="model"></param>
        public override void Deserialize(XmlReader reader, IBaseModel model)
        {
            IOrganization _Organization = model as IOrganization;

            ReadStartBase(reader, model);

            if (reader.ReadToFollowing("Address"))
            {
                // A self-closing element such as <Address/> leaves the property unchanged instead
                // of setting it to an empty string.
                if (!reader.IsEmptyElement)
                    _Organization.Address = reader.ReadElementContentAsString();
            }

            if (reader.ReadToFollowing("Description"))
            {
                if (!reader.IsEmptyElement)
                    _Organization.Description = reader.ReadElementContentAsString();
            }

            if (reader.ReadToFollowing("ID"))
            {
                // ID is read as an int; text that is not a number throws XmlException or
                // FormatException.
                if (!reader.IsEmptyElement)
                    _Organization.ID = reader.ReadElementContentAsInt();
            }

            // If Name were written before ID, the search for ID would move past Name. This lookup
            // would then fail, and so would every one after it.
            if (reader.ReadToFollowing("Name"))
            {
                if (!reader.IsEmptyElement)
                    _Organization.Name = reader.ReadElementContentAsString();
            }

            if (reader.ReadToFollowing("WebSite"))
            {
                if (!reader.IsEmptyElement)
                    _Organization.WebSite = reader.ReadElementContentAsString();
            }

            if (reader.ReadToFollowing("Email"))
            {
                if (!reader.IsEmptyElement)
                    _Organization.Email = reader.ReadElementContentAsString();
            }

            if (reader.ReadToFollowing("Phone"))
            {
                if (!reader.IsEmptyElement)
                    _Organization.Phone = reader.ReadElementContentAsString();
            }

            if (reader.ReadToFollowing("Fax"))
            {
                if (!reader.IsEmptyElement)
                    _Organization.Fax = reader.ReadElementContentAsString();
            }
        }
    }
}
