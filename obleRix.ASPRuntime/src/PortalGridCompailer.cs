/*
 * Turns a PortalGridView model into ASPX markup for an AspPortalGrid control. Compaile first emits
 * a PBDataSource tag bound to the model's data group and keeps its ID, then the base compiler
 * writes the grid tag. WriteAttributes fills in the grid's attributes, closes the start tag and
 * writes the Columns block, and WriteEndTag closes the element. Each column is rendered by a
 * compiler that the factory picks by the column's Type.
 */
using System.Web.UI.WebControls;
using PortalBuilder.Base;
using PortalBuilder.Model;
using System.Web.UI;
namespace PortalBuilder.ASP
{
    public class PortalGridCompailer : PrortalControlCompailer
    {
        string m_DataSourceID = string.Empty;
        public PortalGridCompailer() { }

        /// <summary>
        /// Used for the start tag and, in WriteEndTag, for the end tag.
        /// </summary>
        public override string ASPXTag
        {
            get
            {
                return "aspmodel:AspPortalGrid";
            }
        }

        /// <summary>
        /// Same value as PortalGridCompailerBuilder.ModelType.
        /// </summary>
        public override string ModelType
        {
            get
            {
                return "PortalGridView";
            }
        }

        public override void Compaile(ASPXWriter writer, IBaseModel model)
        {
            PortalGridView ipg = model as PortalGridView;
            // The data source is written before the grid as a sibling tag. Its ID is stored
            // because WriteAttributes reads m_DataSourceID when it writes the grid's attributes.
            m_DataSourceID = CreateDataSource(writer, ipg);
            base.Compaile(writer, model);
        }


        public override void WriteEndTag(ASPXWriter writer)
        {
            writer.WriteEndTag(ASPXTag);
        }

        public override void WriteAttributes(ASPXWriter writer)
        {
            base.WriteAttributes(writer);
            PortalGridView portalGrid = m_IBaseModel as PortalGridView;
            // Key names are joined with a comma and a space, so ID and Code give "ID, Code". An
            // empty array gives an empty string, and the DataKeyNames attribute is then skipped.
            string dataKeyNames = string.Join(", ", portalGrid.DataKeyNames);
            writer.WriteAttribute("DataGroup", portalGrid.DataGroup);
            writer.WriteAttribute("DataSourceID", m_DataSourceID);
            writer.WriteAttribute("runat", "server");
            // Write DataKeyNames only when there are any.
            if (!string.IsNullOrEmpty(dataKeyNames))
                writer.WriteAttribute("DataKeyNames", dataKeyNames);
            // CanInsert is always written, as either True or False.
            if (portalGrid.CanInsert) writer.WriteAttribute("CanInsert", "True");
            else writer.WriteAttribute("CanInsert", "False");
            WriteBoredrAttributes(writer, portalGrid);

            // Closing the start tag and writing the columns here means nothing can be added to the
            // grid tag after WriteAttributes returns.
            writer.Write('>');
            writer.WriteLine();
            CreateColumns(writer);
        }

        private void CreateColumns(ASPXWriter writer)
        {
            PortalGridView portalGrid = m_IBaseModel as PortalGridView;

            // The Columns element is written only when the model has at least one column. Each
            // column is compiled in order, one per line, by the compiler the factory creates for
            // its Type.
            if (portalGrid.GridColumns != null && portalGrid.GridColumns.Count > 0)
            {
                writer.WriteBeginTag("Columns");
                writer.Write('>');
                writer.WriteLine();
                foreach (CGridCollumn col in portalGrid.GridColumns)
                {
                    ASPXModelCompailer compailer = Base.Factory.oXFactory<ASPXModelCompailer, ASPXModelCompailerBuider>.Factory.Create(col.Type);
                    compailer.Compaile(writer, col);
                    writer.WriteLine();
                }
                writer.WriteEndTag("Columns");
                writer.WriteLine();
            }
        }


        private void CreateAlternatingRowStyle(ASPXWriter writer)
        {
            PortalGridView portalGrid = m_IBaseModel as PortalGridView;
            WebColorConverter wcc = new WebColorConverter();

            if (portalGrid.AlternatingRowStyle != null &&
                !portalGrid.AlternatingRowStyle.IsEmpty)
            {
                writer.WriteBeginTag("AlternatingRowStyle");
                if (!portalGrid.AlternatingRowStyle.BackColor.IsEmpty)
                    writer.WriteAttribute("BackColor", wcc.ConvertToString(portalGrid.AlternatingRowStyle.BackColor));
                if (!portalGrid.AlternatingRowStyle.BorderColor.IsEmpty)
                    writer.WriteAttribute("BorderColor", wcc.ConvertToString(portalGrid.AlternatingRowStyle.BorderColor));

                writer.Write(" /");
                writer.Write('>');
                writer.WriteLine();
            }
        }
        private void CreateHeaderRowStyle(ASPXWriter writer)
        {
            PortalGridView portalGrid = m_IBaseModel as PortalGridView;
            WebColorConverter wcc = new WebColorConverter();

            if (portalGrid.HeaderStyle != null &&
                !portalGrid.HeaderStyle.IsEmpty)
            {
                writer.WriteBeginTag("HeaderStyle");
                if (!portalGrid.HeaderStyle.BackColor.IsEmpty)
                    writer.WriteAttribute("BackColor", wcc.ConvertToString(portalGrid.HeaderStyle.BackColor));
                if (!portalGrid.HeaderStyle.BorderColor.IsEmpty)
                    writer.WriteAttribute("BorderColor", wcc.ConvertToString(portalGrid.HeaderStyle.BorderColor));

                writer.Write(" /");
                writer.Write('>');
                writer.WriteLine();
            }
        }
        private string CreateDataSource(ASPXWriter writer, PortalGridView portalGrid)
        {
            // The ID is the model name plus _DS, so a grid named Orders gets Orders_DS. The tag
            // carries runat=server and the model's data group name, and its body is empty.
            string id = portalGrid.ModelName + "_DS";
            writer.WriteBeginTag("aspmodel:PBDataSource");
            writer.WriteAttribute("ID", id);
            writer.WriteAttribute("runat", "server");
            writer.WriteAttribute("DataGroupName", portalGrid.DataGroup);
            writer.Write('>');
            writer.WriteEndTag("aspmodel:PBDataSource");
            writer.WriteLine();
            return id;
        }
    }
}
