/*
 * Generates ASPX markup for grid columns and supplies runtime rows for a dynamic filter table. The
 * column compilers write the attributes of an opening tag, close it, then emit HeaderStyle and
 * ItemStyle child elements. Subclasses choose the tag and model type and can add attributes
 * through WriteGridColumnAttributes, and each builder maps one model-type string to a new
 * compiler. AspDBCriteriaItem binds one criteria object to a row of inputs, copies posted values
 * back and bubbles its commands; AspApplayFilter adds a full-width row of commands.
 */
using System;
using PortalBuilder.Model;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Web;


namespace PortalBuilder.ASP
{
    /// <summary>
    /// Shared markup writer for grid columns; it expects m_IBaseModel to be a CGridCollumn.
    /// </summary>
    public abstract class BaseGridColumnCompiler : ASPXModelCompailer
    {
        public BaseGridColumnCompiler()
        {
        }
        /// <summary>
        /// Writes the base attributes, then DataField and StringID, then any subclass attributes,
        /// and only then the '&gt;' that closes the opening tag, because anything written after
        /// that lands in the element body. The HeaderStyle and ItemStyle children follow, and
        /// WriteEndTag closes the element.
        /// </summary>
        public override void WriteAttributes(ASPXWriter writer)
        {
            CGridCollumn collumn = m_IBaseModel as CGridCollumn;
            // Changes the model itself: the current millisecond (0 to 999) is appended to
            // ModelName on each call. For example, "Col1" written at 42 ms becomes "Col142", and a
            // second call adds another suffix.
            collumn.ModelName = collumn.ModelName + DateTime.Now.Millisecond;
            base.WriteAttributes(writer);
            writer.WriteAttribute("DataField", collumn.DataColumn);
            writer.WriteAttribute("StringID", collumn.StringID);

            WriteGridColumnAttributes(writer, collumn);
            writer.Write('>');
            writer.WriteLine();
            WriteColumnStyle(writer, collumn);
            WriteColumnCellStyle(writer, collumn);
        }
        /// <summary>
        /// Emits the ItemStyle child from the column's ItemStyle height and width, after the
        /// opening tag is already closed.
        /// </summary>
        private void WriteColumnCellStyle(ASPXWriter writer, CGridCollumn column)
        {
            string str = string.Format("<ItemStyle Height=\"{0}\"  Width=\"{1}\"/>", column.ItemStyle.Height, column.ItemStyle.Width);
            writer.Write(str);
            writer.WriteLine();
        }
        /// <summary>
        /// Same as WriteColumnCellStyle but for the HeaderStyle child, which WriteAttributes emits
        /// first.
        /// </summary>
        private void WriteColumnStyle(ASPXWriter writer, CGridCollumn column)
        {
            string str = string.Format("<HeaderStyle Height=\"{0}\"  Width=\"{1}\"/>", column.HeaderStyle.Height, column.HeaderStyle.Width);
            writer.Write(str);
            writer.WriteLine();
        }
        public override void WriteEndTag(ASPXWriter writer)
        {
            writer.WriteEndTag(ASPXTag);
        }
        /// <summary>
        /// Hook for extra attributes. It runs while the opening tag is still open, so overrides
        /// must write only attributes.
        /// </summary>
        protected virtual void WriteGridColumnAttributes(ASPXWriter writer, CGridCollumn column)
        {
        }

    }
    public class PBStringGridColumnCompiler : BaseGridColumnCompiler
    {
        public PBStringGridColumnCompiler()
        {
        }
        public override string ASPXTag
        {
            get
            {
                return "aspmodel:BoundField";
            }
        }
        public override string ModelType
        {
            get
            {
                return "PBStringGridColumn";
            }
        }
    }
    public class PBStringGridColumnCompilerBuilder : ASPXModelCompailerBuider
    {
        public PBStringGridColumnCompilerBuilder()
        {
        }
        protected override string ModelType
        {
            get
            {
                return "PBStringGridColumn";
            }
        }
        protected override ASPXModelCompailer Build()
        {
            return new PBStringGridColumnCompiler();
        }
        protected override ASPXModelCompailer Build(object[] constructorValues)
        {
            return Build();
        }
    }

    public class PBBooleanGridColumnCompiler : BaseGridColumnCompiler
    {
        public PBBooleanGridColumnCompiler()
        {
        }
        public override string ASPXTag
        {
            get
            {
                return "aspmodel:CheckBoxField";
            }
        }
        public override string ModelType
        {
            get
            {
                return "PBBooleanGridColumn";
            }
        }
    }
    public class PBBooleanGridColumnCompilerBuilder : ASPXModelCompailerBuider
    {
        public PBBooleanGridColumnCompilerBuilder()
        {
        }
        protected override string ModelType
        {
            get
            {
                return "PBBooleanGridColumn";
            }
        }
        protected override ASPXModelCompailer Build()
        {
            return new PBBooleanGridColumnCompiler();
        }
        protected override ASPXModelCompailer Build(object[] constructorValues)
        {
            return Build();
        }
    }
    /// <summary>
    /// Column compiler whose markup also names the data group and the text and value columns that
    /// supply the shown values.
    /// </summary>
    public class PBStringSourceGridColumnCompiler : BaseGridColumnCompiler
    {
        public PBStringSourceGridColumnCompiler()
        {
        }
        public override string ASPXTag
        {
            get
            {
                return "aspmodel:BoudFiledSource";
            }
        }
        public override string ModelType
        {
            get
            {
                return "PBStringSourceGridColumn";
            }
        }
        protected override void WriteGridColumnAttributes(ASPXWriter writer, CGridCollumn column)
        {
            base.WriteGridColumnAttributes(writer, column);

            // The model must be a PBStringSourceGridColumn here, since all three attributes are
            // read from it.
            PBStringSourceGridColumn sourceCol = column as PBStringSourceGridColumn;
            writer.WriteAttribute("SourceDataGroup", sourceCol.SourceDataGroup);
            writer.WriteAttribute("SourceTextColumn", sourceCol.SourceTextColumn);
            writer.WriteAttribute("SourceValueColumn", sourceCol.SourceValueColumn);
        }
    }
    public class PBStringSourceGridColumnCompilerBuilder : ASPXModelCompailerBuider
    {
        public PBStringSourceGridColumnCompilerBuilder()
        {
        }
        protected override string ModelType
        {
            get
            {
                return "PBStringSourceGridColumn";
            }
        }
        protected override ASPXModelCompailer Build()
        {
            return new PBStringSourceGridColumnCompiler();
        }
        protected override ASPXModelCompailer Build(object[] constructorValues)
        {
            return Build();
        }
    }
    /// <summary>
    /// One editable filter condition drawn as a six-cell table row: operator, column, value
    /// operator, value text box, and add and delete commands.
    /// </summary>
    public class AspDBCriteriaItem : TableRow
    {
        private TableCell m_CellOperator = new TableCell();
        private TableCell m_CellColumnName = new TableCell();
        private TableCell m_CellValueOpertor = new TableCell();
        private TableCell m_CellValue = new TableCell();
        private TableCell m_CellNew = new TableCell();
        private TableCell m_CellDelete = new TableCell();

        private DropDownList m_Operator = new DropDownList();
        private DropDownList m_ColumnName = new DropDownList();
        private DropDownList m_ValueOpertor = new DropDownList();
        private TextBox m_Value = new TextBox();
        private DynamicFilterCommand m_NewItem = new DynamicFilterCommand("NewCriteriaItem", "add.png");
        private DynamicFilterCommand m_DeleteItem = new DynamicFilterCommand("DeleteCriteriaItem", "Remove.png");
        private PortalBuilder.Base.DBCriteriaItem m_CriteriaItem = null;
        private AspDynamicFilter m_DynamicFilter = null;

        public AspDBCriteriaItem()
        {
            this.Cells.Add(m_CellOperator);
            this.Cells.Add(m_CellColumnName);
            this.Cells.Add(m_CellValueOpertor);
            this.Cells.Add(m_CellValue);
            this.Cells.Add(m_CellNew);
            this.Cells.Add(m_CellDelete);
            m_CellOperator.Controls.Add(m_Operator);
            m_CellColumnName.Controls.Add(m_ColumnName);
            m_CellValueOpertor.Controls.Add(m_ValueOpertor);
            m_CellValue.Controls.Add(m_Value);
            m_CellNew.Controls.Add(m_NewItem);
            m_CellDelete.Controls.Add(m_DeleteItem);
            // Only the data sources are set here; list items appear once DataBind runs.
            m_Operator.DataSource = PortalBuilder.Base.OperatorValues.Values;
            m_ValueOpertor.DataSource = PortalBuilder.Base.ValueOperator.ValueOperators();
            m_Operator.SelectedIndexChanged += new EventHandler(m_Operator_SelectedIndexChanged);
            m_Value.Width = 75;
        }

        void m_Operator_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Column choices come from the parent filter's GridColumns and are shown by their Name
        /// property.
        /// </summary>
        public AspDBCriteriaItem(AspDynamicFilter parent, PortalBuilder.Base.DBCriteriaItem criteriaItem)
            : this()
        {
            m_DynamicFilter = parent;

            m_CriteriaItem = criteriaItem;

            m_ColumnName.DataSource = m_DynamicFilter.GridColumns;
            m_ColumnName.DataTextField = "Name";
        }
        public override void DataBind()
        {
            // Fills the three lists from their data sources first, so the lookups below have items
            // to search.
            base.DataBind();

            // Selects the entries whose display text equals the criteria item's stored values. A
            // stored value missing from a list leaves that list's default selection.
            ListItem item = m_ColumnName.Items.FindByText(m_CriteriaItem.ColumnName);
            if (item != null)
                item.Selected = true;

            item = m_Operator.Items.FindByText(m_CriteriaItem.Operator);
            if (item != null)
                item.Selected = true;

            item = m_ValueOpertor.Items.FindByText(m_CriteriaItem.ValueOperator);
            if (item != null)
                item.Selected = true;
        }
        protected override bool OnBubbleEvent(object source, EventArgs args)
        {

            // Commands from this row's buttons are raised again with the row as source, so the
            // parent can tell which row asked for a new or deleted item. Any
            // DynamicFilterCommandEventArgs is marked handled here, even with another command
            // name, so it stops bubbling at this row.
            if (args is DynamicFilterCommandEventArgs)
            {
                DynamicFilterCommandEventArgs eventArgs = args as DynamicFilterCommandEventArgs;
                if (eventArgs.CommandName == "NewCriteriaItem"
                || eventArgs.CommandName == "DeleteCriteriaItem")
                    this.RaiseBubbleEvent(this, args);
                return true;
            }

            return base.OnBubbleEvent(source, args);
        }
        protected override void OnDataBinding(EventArgs e)
        {
            base.OnDataBinding(e);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // On postback the posted selections and text are copied into the criteria object; on a
            // first request the object keeps its values.
            if (this.Page.IsPostBack)
            {
                m_CriteriaItem.Operator = m_Operator.Text;
                m_CriteriaItem.ValueOperator = m_ValueOpertor.Text;
                m_CriteriaItem.Value = m_Value.Text;
                m_CriteriaItem.ColumnName = m_ColumnName.Text;
            }
        }
    }
    public class AspApplayFilter : TableRow
    {

        private TableCell m_Cell = null;
        DynamicFilterCommand m_CommandApply = null;
        DynamicFilterCommand m_CommandNew = null;
        DynamicFilterCommand m_CommandClear = null;
        public AspApplayFilter()
        {
        }

        /// <summary>
        /// The children are built in OnInit so they exist on every request before postback events
        /// are raised.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            m_Cell = new TableCell();
            // Spans six columns to match the six cells of an AspDBCriteriaItem row.
            m_Cell.ColumnSpan = 6;
            this.Cells.Add(m_Cell);
            m_CommandApply = new DynamicFilterCommand("APPLY_FILTER", "Search.ico");
            m_Cell.Controls.Add(m_CommandApply);
            // Uses the same command name as the add button on each criteria row.
            m_CommandNew = new DynamicFilterCommand("NewCriteriaItem", "add.png");
            m_Cell.Controls.Add(m_CommandNew);
            m_CommandClear = new DynamicFilterCommand("CLEAR_FILTER", "Clear.png");
            m_Cell.Controls.Add(m_CommandClear);
        }
    }

}
