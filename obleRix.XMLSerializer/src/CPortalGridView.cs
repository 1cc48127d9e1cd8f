/*
 * Turns a PortalGridView into XML and back, and provides a builder that registers this serializer
 * under the model's type name. Serialize writes the grid's own settings between WriteStartBase and
 * WriteEndBase. It hands each column to CGridColumnSerializer and writes lists such as data keys,
 * filter items and summary column names as repeated children inside wrapper elements. Deserialize
 * reads the same elements strictly forward with ReadToFollowing, so the element order in both
 * methods must stay aligned. Column elements are turned back into objects by matching their
 * element name to one of five column classes.
 */
using System.Web.UI.WebControls;
using System.Xml;
using PortalBuilder.Base;
using PortalBuilder.Model;

namespace PortalBuilder.XMLSerializer
{
    public class CPortalGridViewSerializer : CModelSerializer
    {
        public CPortalGridViewSerializer() : base()
        {
        }

        public override void Serialize(CPortalXMLWriter writer, IBaseModel model)
        {
            // Any model that is not a PortalGridView makes this cast throw.
            PortalGridView m = (PortalGridView)model;

            WriteStartBase(writer, model);

                // The inherited control fields come first; Deserialize reads them back at the same
                // position through base.Deserialize.
                base.Serialize(writer, model);

                writer.WriteStartElement("AlternatingRowStyle");

                    this.WriteTableItemStyle(writer, m.AlternatingRowStyle);

                writer.WriteEndElement();

                this.WriteFullElement(writer, "AutoGenerateEditButton", m.AutoGenerateEditButton);
                this.WriteFullElement(writer, "AutoGenerateSelectButton", m.AutoGenerateSelectButton);
                this.WriteFullElement(writer, "CellPadding", m.CellPadding);
                this.WriteFullElement(writer, "DataGroup", m.DataGroup);
      

                // The wrapper is written even when DataKeyNames is null, which leaves it empty;
                // otherwise there is one DataKey child per name.
                writer.WriteStartElement("DataKeyNames");

                    if (m.DataKeyNames != null)
                    {
                        foreach (string d in m.DataKeyNames)
                            this.WriteFullElement(writer, "DataKey", d);

                    }

                writer.WriteEndElement();

                // Every column is written through this one CGridColumnSerializer instance, nested
                // inside the GridColumns wrapper.
                CGridColumnSerializer colwri = new CGridColumnSerializer();

                writer.WriteStartElement("GridColumns");

                    foreach (CGridCollumn c in m.GridColumns)
                        colwri.Serialize(writer, c);

                writer.WriteEndElement();


                // GridLines is stored by enum member name, for example Both, which Deserialize
                // turns back into the value with Enum.Parse.
                this.WriteFullElement(writer, "GridLines", m.GridLines.ToString());

                writer.WriteStartElement("HeaderStyle");

                    this.WriteTableItemStyle(writer, m.HeaderStyle);

                writer.WriteEndElement();


                this.WriteFullElement(writer, "SelectPage", m.SelectPage);
                this.WriteFullElement(writer, "InsertPage", m.InsertPage);


                // Each criterion becomes an Item element with four fields in fixed order. The loop
                // expects SelectFilter and its collection to be non-null.
                writer.WriteStartElement("SelectFilter");

                    foreach (DBCriteriaItem item in m.SelectFilter.DBCriteriaItemsCollection)
                    {
                        writer.WriteStartElement("Item");

                            this.WriteFullElement(writer, "ColumnName", item.ColumnName);
                            this.WriteFullElement(writer, "Operator", item.Operator);
                            this.WriteFullElement(writer, "Value", item.Value);
                            this.WriteFullElement(writer, "ValueOperator", item.ValueOperator);

                        writer.WriteEndElement();
                    }

                writer.WriteEndElement();

                this.WriteFullElement(writer, "CanInsert", m.CanInsert);
                this.WriteFullElement(writer, "AllowPaging", m.AllowPaging);
                this.WriteFullElement(writer, "PageSize", m.PageSize);


                // SummaryRow holds two nested wrappers, ColumnNames and then Style, and
                // Deserialize reads them in that order.
                writer.WriteStartElement("SummaryRow");

                writer.WriteStartElement("ColumnNames");

                foreach (string name in m.SummaryRow.ColumnNames)
                    this.WriteFullElement(writer, "ColumnName", name);

                writer.WriteEndElement();

                writer.WriteStartElement("Style");

                this.WriteTableItemStyle(writer, m.SummaryRow.Style);

                writer.WriteEndElement();


                writer.WriteEndElement();


            WriteEndBase(writer);
        }

        public override void Deserialize(XmlReader reader, IBaseModel model)
        {
            PortalGridView m = (PortalGridView)model;

            // The inherited fields are read before the grid's own, mirroring the call order in
            // Serialize.
            base.Deserialize(reader, model);

            if (reader.ReadToFollowing("AlternatingRowStyle"))
            {

                m.AlternatingRowStyle = this.ReadTableItemStyle(reader);
            }

            // Lower-casing before bool.Parse means True, true and TRUE all parse; any other text
            // throws FormatException.
            if (reader.ReadToFollowing("AutoGenerateEditButton"))
            {
                if (!reader.IsEmptyElement)
                    m.AutoGenerateEditButton = bool.Parse(reader.ReadElementContentAsString().ToLower());
            }

            if (reader.ReadToFollowing("AutoGenerateSelectButton"))
            {
                if (!reader.IsEmptyElement)
                    m.AutoGenerateSelectButton = bool.Parse(reader.ReadElementContentAsString().ToLower());
            }

            // ReadElementContentAsInt throws if the content is not an integer, and the exception
            // ends the whole grid's deserialization.
            if(reader.ReadToFollowing("CellPadding"))
			{
				if (!reader.IsEmptyElement)
				     m.CellPadding = reader.ReadElementContentAsInt();				
			}

            if (reader.ReadToFollowing("DataGroup"))
            {
                if (!reader.IsEmptyElement)
                    m.DataGroup = reader.ReadElementContentAsString();
            }


            // Names are collected into a list first because the count is only known after the
            // subtree has been walked. The list is then copied into a new array of exactly that
            // size, which replaces any previous DataKeyNames, even when the result has zero
            // entries.
            if (reader.ReadToFollowing("DataKeyNames"))
            {
                System.Collections.Generic.List<string> ret = new System.Collections.Generic.List<string>();

                System.Xml.XmlReader dataKeyReader = reader.ReadSubtree();
                while (dataKeyReader.Read())
                {
                    if (dataKeyReader.NodeType == XmlNodeType.Element)
                    {
                        if(dataKeyReader.Name == "DataKey")
                        {
                            ret.Add(reader.ReadElementContentAsString());
                        }
                    }
                }

                m.DataKeyNames = new string[ret.Count];

                for (int i = 0; i < ret.Count; i++)
                    m.DataKeyNames[i] = ret[i];
            }

			// The subtree reader starts on the GridColumns element itself, and the name check
			// below skips that element.
			if(reader.ReadToFollowing("GridColumns"))
			{
				CGridColumnSerializer colser = new CGridColumnSerializer();

                XmlReader colReader = reader.ReadSubtree();

                while (colReader.Read())
                {
                    if (colReader.NodeType == XmlNodeType.Element)
                    {
                        if(colReader.Name != "GridColumns" && colReader.Name != "")  {

                            CGridCollumn nextcol = null;  

                            // The element name picks the concrete column class. For example, an
                            // element named PBImageGridColumn yields a new PBImageGridColumn,
                            // whose fields colser then fills.
                            if(colReader.Name == "PBStringGridColumn") {
                                nextcol = new PBStringGridColumn();
                            } else if (colReader.Name == "PBBooleanGridColumn") {
                                nextcol = new PBBooleanGridColumn();
                            } else if (colReader.Name == "PBImageGridColumn") {
                                nextcol = new PBImageGridColumn();
                            } else if (colReader.Name == "PBFileGridColumn") {
                                nextcol = new PBFileGridColumn();
                            } else if (colReader.Name == "PBStringSourceGridColumn") {
                                nextcol = new PBStringSourceGridColumn();
                            }

                            if (nextcol != null)
                            {
                                colser.Deserialize(reader, nextcol);
                                // Columns are appended, so any columns the model already holds
                                // stay ahead of the loaded ones.
                                m.GridColumns.Add(nextcol);
                            } else {
                                // Any other element name found here stops deserialization with an
                                // exception rather than dropping the column.
                                throw new System.Exception("Unknown grid column: "+colReader.Name);
                            }
                        }
                    }
                }
			}

            // Enum.Parse is case-sensitive here and throws ArgumentException for text that is not
            // a GridLines member name.
            if (reader.ReadToFollowing("GridLines"))
            {
                if (!reader.IsEmptyElement)
                    m.GridLines = (GridLines)System.Enum.Parse(typeof(GridLines), reader.ReadElementContentAsString());
            }


			if(reader.ReadToFollowing("HeaderStyle"))
			{

                m.HeaderStyle = this.ReadTableItemStyle(reader);
			}


			
			if(reader.ReadToFollowing("SelectPage"))
			{
				if(!reader.IsEmptyElement)
					m.SelectPage = reader.ReadElementContentAsString();
			}

			if(reader.ReadToFollowing("InsertPage"))
			{
				if(!reader.IsEmptyElement)
					m.InsertPage = reader.ReadElementContentAsString();
			}


            // Each Item element produces one DBCriteriaItem. Its four fields are searched forward
            // within the filter subtree, and an empty element leaves that field at its default.
            if (reader.ReadToFollowing("SelectFilter"))
            {
                XmlReader filterReader = reader.ReadSubtree();

                while (filterReader.Read())
                {
                    if (filterReader.NodeType == XmlNodeType.Element)
                    {
                        if (filterReader.Name == "Item")
                        {
                            DBCriteriaItem nextItem = new DBCriteriaItem();

                            if (filterReader.ReadToFollowing("ColumnName"))
                            {
                                if (!filterReader.IsEmptyElement)
                                    nextItem.ColumnName = filterReader.ReadElementContentAsString();
                            }

                            if (filterReader.ReadToFollowing("Operator"))
                            {
                                if (!filterReader.IsEmptyElement)
                                    nextItem.Operator = filterReader.ReadElementContentAsString();
                            }

                            if (filterReader.ReadToFollowing("Value"))
                            {
                                if (!filterReader.IsEmptyElement)
                                    nextItem.Value = filterReader.ReadElementContentAsString();
                            }

                            if (filterReader.ReadToFollowing("ValueOperator"))
                            {
                                if (!filterReader.IsEmptyElement)
                                    nextItem.ValueOperator = filterReader.ReadElementContentAsString();
                            }

                            // Items are added to the existing criteria collection rather than
                            // replacing it.
                            m.SelectFilter.DBCriteriaItemsCollection.Add(nextItem);
                        }
                    }
                }
            }

            // ReadElementContentAsBoolean accepts the XML Schema forms true, false, 1 and 0,
            // unlike the bool.Parse path used for the button flags.
            if (reader.ReadToFollowing("CanInsert"))
            {
                if (!reader.IsEmptyElement)
                    m.CanInsert = reader.ReadElementContentAsBoolean();
            }

            if (reader.ReadToFollowing("AllowPaging"))
            {
                if (!reader.IsEmptyElement)
                    m.AllowPaging = reader.ReadElementContentAsBoolean();
            }

            if (reader.ReadToFollowing("PageSize"))
            {
                if (!reader.IsEmptyElement)
                    m.PageSize = reader.ReadElementContentAsInt();
            }

            // An empty <SummaryRow/> skips both ColumnNames and Style, so the summary row keeps
            // its current values.
            if (reader.ReadToFollowing("SummaryRow"))
            {
                if (!reader.IsEmptyElement)
                {
                    if (reader.ReadToFollowing("ColumnNames"))
                    {
                        if (!reader.IsEmptyElement)
                        {
                            XmlReader colNameReader = reader.ReadSubtree();

                            while (colNameReader.Read())
                            {
                                if (colNameReader.NodeType == XmlNodeType.Element)
                                {
                                    if (colNameReader.Name == "ColumnName")
                                    {
                                        // Names are appended to the existing ColumnNames list.
                                        m.SummaryRow.ColumnNames.Add(reader.ReadElementContentAsString());
                                    }
                                }
                            }
                        }
                    }

                    // Style is searched for only after ColumnNames, matching the order in which
                    // Serialize writes them.
                    if (reader.ReadToFollowing("Style"))
                    {
                        m.SummaryRow.Style = this.ReadTableItemStyle(reader);
                    }
                }

            }
        }

        /// <summary>
        /// Returns a new, empty grid for Deserialize to fill.
        /// </summary>
        public override IBaseModel CreateInstance()
        {
            return new PortalGridView();
        }
    }


    /// <summary>
    /// Pairs the PortalGridView type name with a factory for its serializer.
    /// </summary>
    public class CPortalGridViewSerializerBuilder : CModelSerializerBuilder
    {
        protected override string ModelType
        {
            get
            {
                // This is the short class name, so the key is PortalGridView without its
                // namespace.
                return typeof(PortalGridView).Name;
            }
        }

        protected override CModelSerializer Build()
        {
            return new CPortalGridViewSerializer();
        }

        /// <summary>
        /// constructorValues are ignored, and both overloads return a serializer built with no
        /// arguments.
        /// </summary>
        protected override CModelSerializer Build(object[] constructorValues)
        {
            return new CPortalGridViewSerializer();
        }
    }
}
