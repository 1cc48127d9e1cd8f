/*
 * Writes a navigation node and all its descendants to XML and reads them back into a model,
 * handling each child in a Node wrapper with a fresh serializer of this class. Serialize emits the
 * base data, three text fields, the nested Nodes list, the page reference as a UMID, plain
 * permission IDs, role-based permission items and STR_ID, then the base end. Deserialize walks the
 * same elements forward and hands Pages to every child serializer, so each PageUMID can be turned
 * back into a page object through GetPage. Pages must be set on the top-level serializer before
 * Deserialize, or every Page link comes back null.
 */
using System.Xml;
using PB = PortalBuilder;

namespace PortalBuilder.XMLSerializer
{
    /// <summary>
    /// Field order in Serialize must match the ReadToFollowing sequence in Deserialize, since
    /// reading only moves forward and a missing element makes later searches run on past this node.
    /// </summary>
    internal class CNavigationNodeSerializer : CModelSerializer
    {

        /// <summary>
        /// Used only while reading, to resolve PageUMID; it starts null, and GetPage returns null
        /// until it is set.
        /// </summary>
        private PB.Model.PortalPageCollection m_Pages = null;

        public PB.Model.PortalPageCollection Pages {
            get {
                return this.m_Pages;
            }
            set {
                this.m_Pages = value;
            }
        }

        public CNavigationNodeSerializer()
        {

        }

        public override void Serialize(CPortalXMLWriter writer, PB.Model.IBaseModel model)
        {
            // The cast throws if the model is not an INavigationNode; the permission sections
            // below also cast it to IRequestPermissions and IRequestPermissions2, so the model
            // must implement both.
            PB.Model.INavigationNode lmodel = (PB.Model.INavigationNode)model;

            this.WriteStartBase(writer, model);

            this.WriteFullElement(writer, "Description", lmodel.Description);
            this.WriteFullElement(writer, "ImagePath", lmodel.ImagePath);
            this.WriteFullElement(writer, "Name", lmodel.Name);

            // The finally writes the Nodes end tag even if a child's serialization throws.
            writer.WriteStartElement("Nodes");
            try
            {

                foreach (PB.Model.INavigationNode obj in lmodel.Nodes)
                {
                    // The Node wrapper is what Deserialize looks for to begin a child.
                    writer.WriteStartElement("Node");
                    try {
                        // Writing needs no page lookup, so the child serializer is created without
                        // Pages.
                        CNavigationNodeSerializer serializer = new CNavigationNodeSerializer();
                        serializer.Serialize(writer, obj);
                    }
                    finally {
                        writer.WriteEndElement();
                    }
                }
            }
            finally {
                writer.WriteEndElement();
            }

            // PageUMID is always written, even without a page, so the element is always there for
            // the forward search in Deserialize.
            if (lmodel.Page != null)
                this.WriteFullElement(writer, "PageUMID", lmodel.Page.UMID);
            else
                this.WriteFullElement(writer, "PageUMID", string.Empty);

            writer.WriteStartElement("Permissions");
            try
            {
                // Plain permission IDs; the per-role items below are written separately through
                // the second permissions interface.
                foreach (int val in ((PB.Model.IRequestPermissions)lmodel).Permissions)
                {
                    this.WriteFullElement(writer, "PermissionID", val);
                }
            }
            finally {
                writer.WriteEndElement();
            }

            // Each item is written as RequestPermissionItem holding one PermissionID and a Roles
            // list of Role values.
            writer.WriteStartElement("PermissionItems");
            foreach (PB.Model.IRequestPermissionItem item in ((PB.Model.IRequestPermissions2)lmodel).PermissionItems)
            {
                writer.WriteStartElement("RequestPermissionItem");
                this.WriteFullElement(writer, "PermissionID", item.PermissionID);
                writer.WriteStartElement("Roles");
                foreach (int role in item.Roles) {
                    this.WriteFullElement(writer, "Role", role);
                }
                // The first call closes Roles and the second closes RequestPermissionItem; the
                // call after the loop closes PermissionItems.
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            writer.WriteEndElement();

            this.WriteFullElement(writer, "STR_ID", lmodel.STR_ID);
            this.WriteEndBase(writer);
        }

        public override void Deserialize(XmlReader reader, PB.Model.IBaseModel model)
        {
            PB.Model.INavigationNode lmodel = (PB.Model.INavigationNode)model;

            // Base data comes first, mirroring WriteStartBase in Serialize.
            this.ReadStartBase(reader, model);

            // If no Description follows, or it is self-closing, the property keeps the value it
            // had before this call.
            if (reader.ReadToFollowing("Description"))
            {
                if (!reader.IsEmptyElement)
                    lmodel.Description = reader.ReadElementContentAsString();
            }

            if (reader.ReadToFollowing("ImagePath"))
            {
                if (!reader.IsEmptyElement)
                    lmodel.ImagePath = reader.ReadElementContentAsString();
            }

            if (reader.ReadToFollowing("Name"))
            {
                if (!reader.IsEmptyElement)
                    lmodel.Name = reader.ReadElementContentAsString();
            }

            if (reader.ReadToFollowing("Nodes"))
            {
                if (!reader.IsEmptyElement)
                {

                    // Closing this subtree reader moves the main reader to the Nodes end tag, so
                    // the later ReadToFollowing calls start after the children and cannot pick up
                    // a child's PageUMID, Permissions or STR_ID.
                    XmlReader sr = reader.ReadSubtree();
                    try
                    {
                        while (sr.Read())
                        {
                            if (sr.NodeType == XmlNodeType.Element)
                            {
                                if (sr.Name == "Node")
                                {
                                    // Only elements named Node start a child; the inner elements
                                    // of a child are consumed by the recursive call before this
                                    // loop sees them.
                                    PB.Model.INavigationNode node = new PB.Model.NavigationNode();
                                    CNavigationNodeSerializer serializer = new CNavigationNodeSerializer();
                                    // Passing Pages down lets each child resolve its own PageUMID.
                                    serializer.Pages = this.Pages;
                                    // The recursion reads from the subtree reader, so a child
                                    // cannot read past the end of its own Node element.
                                    serializer.Deserialize(sr, node);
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

            // An empty or unmatched UMID leaves Page null; resolution needs Pages set beforehand.
            if (reader.ReadToFollowing("PageUMID"))
            {
                if (!reader.IsEmptyElement)
                {
                    string pageUMID = reader.ReadElementContentAsString();
                    // GetPage can return null, which is stored as is.
                    lmodel.Page = (PB.Model.IPortalPage)GetPage(pageUMID);
                }
            }

            if (reader.ReadToFollowing("Permissions"))
            {
                if (!reader.IsEmptyElement)
                {

                    XmlReader sr = reader.ReadSubtree();
                    try
                    {
                        while (sr.Read())
                        {
                            if (sr.NodeType == XmlNodeType.Element)
                            {
                                // ReadElementContentAsInt moves the reader past the element it
                                // reads. For example, given Permissions holding PermissionID 3 and
                                // PermissionID 5, the first Read lands on Permissions and this
                                // loop is skipped. The next Read lands on the first PermissionID;
                                // 3 is added and the reader moves to the second; 5 is added and
                                // the reader moves to the end tag, where the loop stops. A
                                // non-integer value makes the read throw.
                                while (sr.NodeType == XmlNodeType.Element && sr.Name == "PermissionID")
                                {
                                    int pid = sr.ReadElementContentAsInt();
                                    ((PB.Model.IRequestPermissions)lmodel).Permissions.Add(pid);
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

            // Unlike the other lists this one has no empty-element check; a self-closing
            // PermissionItems gives a subtree with no items.
            if (reader.ReadToFollowing("PermissionItems"))
            {
                XmlReader sr = reader.ReadSubtree();
                try
                {
                    while (sr.Read())
                    {
                        if (sr.NodeType == XmlNodeType.Element)
                        {
                            if (sr.Name == "RequestPermissionItem") {
                                // Closing sr2 leaves sr on this item's end tag, so the outer loop
                                // carries on with the next RequestPermissionItem.
                                XmlReader sr2 = sr.ReadSubtree();
                                try {
                                    PB.Model.IRequestPermissionItem item = new PB.Model.CRequestPermissionItem();
                                    while (sr2.Read()) {
                                        // The element name is tested on every node read, including
                                        // end tags, so an end tag named PermissionID or Roles also
                                        // enters these branches.
                                        if (sr2.Name == "PermissionID") {
                                            // A self-closing PermissionID leaves the item's
                                            // PermissionID as constructed.
                                            if (!sr2.IsEmptyElement)
                                                item.PermissionID = sr2.ReadElementContentAsInt();
                                        }
                                        if (sr2.Name == "Roles") {
                                            // Closing sr3 leaves sr2 on the Roles end tag, so the
                                            // item loop does not read the Role elements a second
                                            // time.
                                            XmlReader sr3 = sr2.ReadSubtree();
                                            try {
                                                while (sr3.Read()) {
                                                    // Each ReadElementContentAsInt moves to the next
                                                    // sibling, so back-to-back Role elements are all
                                                    // read here. A self-closing Role ends this inner
                                                    // loop, and the next sr3.Read steps past it.
                                                    while (sr3.Name == "Role" && !sr3.IsEmptyElement) {
                                                        item.Roles.Add(sr3.ReadElementContentAsInt());
                                                    }
                                                }
                                            }
                                            finally {
                                                if (sr3 != null)
                                                    sr3.Close();
                                            }
                                        }
                                    }
                                    ((PB.Model.IRequestPermissions2)lmodel).PermissionItems.Add(item);
                                }
                                finally {
                                    if (sr2 != null)
                                        sr2.Close();
                                }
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

            // STR_ID is read last, and because the children were read inside the closed Nodes
            // subtree, the reader finds this node's own STR_ID rather than a child's.
            if (reader.ReadToFollowing("STR_ID"))
            {
                if (!reader.IsEmptyElement)
                    lmodel.STR_ID = reader.ReadElementContentAsString();
            }
        }

        /// <summary>
        /// Linear search by UMID; returns null when Pages is not set or no page matches, and the
        /// first match wins on duplicates.
        /// </summary>
        private PB.Model.IBaseModel GetPage(string PageUMID) {
            if (this.m_Pages == null)
                return null;

            foreach (PB.Model.IPortalPage page in this.m_Pages) {
                // String == compares ordinally, so UMIDs that differ only in case do not match.
                if (page.UMID == PageUMID)
                    return page;
            }

            return null;
        }

    }
}
