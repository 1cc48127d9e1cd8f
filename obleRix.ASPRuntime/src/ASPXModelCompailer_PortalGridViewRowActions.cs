/*
 * Compiles a grid with row actions into markup. It writes an aspmodel:PBDataSource tag first, then
 * the grid tag, whose DataSourceID points at that data source, then nested Columns and RowActions
 * sections. The compiler for each entry in those sections comes from the factory, keyed by the
 * entry's Type. The same model is read both as a PortalGridView and as a PortalGridViewRowActions.
 * Compaile stores the generated data source ID in m_DataSourceID, and WriteAttributes reads it
 * later, so Compaile must run first. WriteAttributes closes the opening tag and writes the child
 * sections itself; WriteEndTag only writes the closing tag.
 */
using Factory = PortalBuilder.Base.Factory;
using System;
using PortalBuilder.Base.Factory;

using PortalBuilder.Model;

using System.Web.UI;
using System.Web.UI.WebControls;

namespace PortalBuilder.ASP
{
    public class AspPortalGridViewRowActionsCompiler : PrortalControlCompailer
    {
      
        /// <summary>
        /// Empty until Compaile runs; it then holds the ID returned by CreateDataSource.
        /// </summary>
        private string m_DataSourceID = "";
        public AspPortalGridViewRowActionsCompiler() : base()
		{
		}
      
		public override string ASPXTag
		{
			get
			{
				return "aspmodel:AspPortalGridViewRowActions";
			}
		}

		public override string ModelType
		{
			get
			{
                return typeof(PortalGridViewRowActions).Name;
			}
		}

        /// <summary>
        /// The data source tag is written before base.Compaile, so it appears ahead of anything the
        /// base writes for the grid. m_DataSourceID is set before WriteAttributes needs it.
        /// </summary>
        public override void Compaile(ASPXWriter writer, IBaseModel model)
        {
            PortalGridView portalGrid = model as PortalGridView;
            m_DataSourceID=this.CreateDataSource(writer, portalGrid);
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

            // Joins the key names with a comma and a space: { "ID", "Code" } gives "ID, Code". An
            // empty list gives "", and then no DataKeyNames attribute is written.
            string dateKeys = string.Join(", ", portalGrid.DataKeyNames);
            writer.WriteAttribute("DataGroup", portalGrid.DataGroup);
            writer.WriteAttribute("DataSourceID", m_DataSourceID);
            writer.WriteAttribute("runat", "server");
            if (!string.IsNullOrEmpty(dateKeys)) writer.WriteAttribute("DataKeyNames", dateKeys);
            // CanInsert is always written, as either "True" or "False".
            if (portalGrid.CanInsert) writer.WriteAttribute("CanInsert", "True");
            else writer.WriteAttribute("CanInsert", "False");
            this.WriteBoredrAttributes(writer, portalGrid);
            // The opening grid tag is closed here, so the Columns and RowActions sections that
            // follow become its content.
            writer.Write('>');
            writer.WriteLine();
            this.CreateColumns(writer);
            this.CreateRowActions(writer);
        }

        /// <summary>
        /// Writes nothing when GridColumns is null or empty. Otherwise it wraps one compiled column
        /// per line in a Columns element. Each column's compiler is created from column.Type.
        /// </summary>
        private void CreateColumns(ASPXWriter writer)
        {
            PortalGridView portalGrid = m_IBaseModel as PortalGridView;
            if (portalGrid.GridColumns != null && portalGrid.GridColumns.Count > 0)
            {
                writer.WriteBeginTag("Columns");
                writer.Write('>');
                writer.WriteLine();
                foreach (CGridCollumn column in portalGrid.GridColumns)
                {
                    ASPXModelCompailer compailer = Factory.oXFactory<ASPXModelCompailer
                  , ASPXModelCompailerBuider>.Factory.Create(column.Type);
                    compailer.Compaile(writer, column);
                    writer.WriteLine();
                }
                writer.WriteEndTag("Columns");
                writer.WriteLine();
            }
        }

        /// <summary>
        /// Emits a self-closing AlternatingRowStyle element only when the style exists and is not
        /// empty. Each colour attribute is written only when that colour is set. WebColorConverter
        /// turns a colour into its string form, such as a known colour name or a #RRGGBB value.
        /// </summary>
        private void CreateAlternatingRowStyle(ASPXWriter writer)
        {
            PortalGridView portalGrid = m_IBaseModel as PortalGridView;
            WebColorConverter colorConverter = new WebColorConverter();
            if (portalGrid.AlternatingRowStyle != null && !portalGrid.AlternatingRowStyle.IsEmpty)
            {
                writer.WriteBeginTag("AlternatingRowStyle");
                if(!portalGrid.AlternatingRowStyle.BackColor.IsEmpty)
                writer.WriteAttribute("BackColor",colorConverter.ConvertToString( portalGrid.AlternatingRowStyle.BackColor));
                if(!portalGrid.AlternatingRowStyle.BorderColor.IsEmpty)
                writer.WriteAttribute("BorderColor",colorConverter.ConvertToString( portalGrid.AlternatingRowStyle.BorderColor));
                writer.Write(" /"); writer.Write('>');
                writer.WriteLine();
            }
        }
        /// <summary>
        /// Same pattern as CreateAlternatingRowStyle, applied to HeaderStyle.
        /// </summary>
        private void CreateHeaderRowStyle(ASPXWriter writer)
        {
            PortalGridView portalGrid = m_IBaseModel as PortalGridView;
            WebColorConverter colorConverter = new WebColorConverter();
            if (portalGrid.HeaderStyle != null && !portalGrid.HeaderStyle.IsEmpty)
            {
                writer.WriteBeginTag("HeaderStyle");
                if (!portalGrid.HeaderStyle.BackColor.IsEmpty)
                    writer.WriteAttribute("BackColor", colorConverter.ConvertToString(portalGrid.HeaderStyle.BackColor));
                if (!portalGrid.HeaderStyle.BorderColor.IsEmpty)
                    writer.WriteAttribute("BorderColor", colorConverter.ConvertToString(portalGrid.HeaderStyle.BorderColor));
                writer.Write(" /"); writer.Write('>');
                writer.WriteLine();
            }
        }

        /// <summary>
        /// The ID is the grid's ModelName plus "_DS": a grid named Orders gives Orders_DS. The
        /// element has no content and is closed at once. Its DataGroupName is the same DataGroup
        /// that is written on the grid tag.
        /// </summary>
        private string CreateDataSource(ASPXWriter writer, PortalGridView portalGrid)
        {
            string dataSourceID = portalGrid.ModelName + "_DS";
            writer.WriteBeginTag("aspmodel:PBDataSource");
            writer.WriteAttribute("ID", dataSourceID);
            writer.WriteAttribute("runat", "server");
            writer.WriteAttribute("DataGroupName", portalGrid.DataGroup);

            writer.Write('>');
            writer.WriteEndTag("aspmodel:PBDataSource");
            writer.WriteLine();

            return dataSourceID;
        }



        /// <summary>
        /// Reads RowActions from the model as a PortalGridViewRowActions and skips the section when
        /// that list is null or empty. Each action's compiler is created from rowAction.Type. For
        /// example, the PortalGridViewRowAction name matches the ModelType that
        /// AspRowActionCompilerBuilder reports.
        /// </summary>
        private void CreateRowActions(ASPXWriter writer)
        {
            PortalGridViewRowActions portalGrid = m_IBaseModel as PortalGridViewRowActions;
            if (portalGrid.RowActions != null && portalGrid.RowActions.Count > 0)
            {
                writer.WriteBeginTag("RowActions");
                writer.Write('>');
                writer.WriteLine();
                foreach (IPortalGridViewRowAction rowAction in portalGrid.RowActions)
                {
                    ASPXModelCompailer compailer = Factory.oXFactory<ASPXModelCompailer
                  , ASPXModelCompailerBuider>.Factory.Create(rowAction.Type);
                    compailer.Compaile(writer, rowAction);
                    writer.WriteLine();
                }
                writer.WriteEndTag("RowActions");
                writer.WriteLine();
            }
        }
    }
    /// <summary>
    /// Builder for AspPortalGridViewRowActionsCompiler, keyed by the PortalGridViewRowActions class
    /// name; both Build overloads return a new compiler.
    /// </summary>
    public class AspPortalGridViewRowActionsCompilerBuilder : ASPXModelCompailerBuider
    {
		public AspPortalGridViewRowActionsCompilerBuilder()
		{
		}

       
		protected override string ModelType
		{
			get
			{
				return typeof(PortalGridViewRowActions).Name;
			}
		}

		protected override ASPXModelCompailer Build()
		{
			return new AspPortalGridViewRowActionsCompiler();
		}
		protected override ASPXModelCompailer Build(object[] constructorValues)
		{
			return new AspPortalGridViewRowActionsCompiler();
		}
	}
}
