/// This obejctmodel encapulates grid columns to make life easier.
using System;
using System.Linq;
using System.Windows.Forms;

namespace obleRix.DataViewGroupDesigner
{
    using static PortalBuilder.IDE.cydeNex;

    /// <summary>
    /// Grid column for picking a source column; every cell in it is a DataViewGroupColumnsCell, so
    /// cells always list the grid's AvailableViewColumns.
    /// </summary>
    public class DataViewGroupColumns : DataViewGroupGridColumn
    {
        public DataViewGroupColumns()
            : base(new DataViewGroupColumnsCell())
        {
            //Added
            HeaderText = Language.GetString("STR_GRID_COLUMN_COLUMN");

            //Existing
            this.Name = "Column";
            this.Width = 250;

        }

        /// <summary>
        /// Combo cell whose value is a ViewColumn but which also keeps the matching IDGColumn, so
        /// the row can be shown and aliased by model column.
        /// </summary>
        public class DataViewGroupColumnsCell : DataGridViewComboBoxCell
        {
            //Added
            private PortalBuilder.Model.IDGColumn m_DGColumn = null;

            public DataViewGroupColumnsCell()
                : base()
            {
                DropDownWidth = 300;
            }
            public PortalBuilder.Model.IDataViewGroup DataViewGroup
            {
                // Only works while the cell sits in a DataViewGroupGrid; a detached cell or
                // another grid type makes this throw.
                get { return (this.DataGridView as DataViewGroupGrid).DataViewGroup; }
            }
            //Added for ewase
            public PortalBuilder.Model.IDGColumn DGColumn
            {
                get
                {
                    return m_DGColumn;
                }
                // Stores the assigned model column; assigning null returns the cell to the base
                // formatting path.
                set
                {
                    m_DGColumn = value;
                }
            }
            //added for propper copy of ctor values
            protected override bool SetValue(int rowIndex, object value)
            {
                // A ViewColumn comes from a user pick: remember its model column and suggest an
                // alias in the second cell of the row.
                if (value is ViewColumn)
                {
                    // The alias uses only the column name, e.g. column "Price" gives
                    // "Price_alias", which overwrites whatever alias the row held.
                    m_DGColumn = (value as ViewColumn).DGColumn;
                    //copy ref data
                    this.OwningRow.Cells[1].Value = string.Format("{0}_alias", m_DGColumn.Name);
                }
                else if (value is PortalBuilder.Model.IDGColumn)
                {
                    //set ref data
                    m_DGColumn = value as PortalBuilder.Model.IDGColumn;
                    // Model columns are matched to list entries by "DataGroupName.ColumnName",
                    // e.g. "Orders.Price"; with no match the raw IDGColumn is passed to the base
                    // unchanged.
                    string name = string.Format("{0}.{1}", m_DGColumn.DataGroup.Name, m_DGColumn.Name);
                    //select proper value
                    foreach (ViewColumn v in (DataSource as System.Collections.Generic.IEnumerable<ViewColumn>))
                    {
                        if (v.Name.Equals(name))
                        {
                            value = v;
                            break;
                        }
                    }
                }
                // The ViewColumn or IDGColumn case must run before this, because the base stores
                // whatever value is passed in.
                return base.SetValue(rowIndex, value);
            }
            protected override object GetValue(int rowIndex)
            {
                // A negative index is the shared row; it has no stored value, so null is returned
                // here.
                if (rowIndex < 0)
                    return null;
                else
                    return base.GetValue(rowIndex);
            }
            protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, System.ComponentModel.TypeConverter valueTypeConverter, System.ComponentModel.TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
            {
                // While a model column is known the text comes from it, not from the list, and
                // uses the DataGroup object's own string form rather than its Name.
                if (DGColumn != null)
                    return string.Format ("{0}.{1}", DGColumn.DataGroup, DGColumn.Name);
                else
                    return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
            }
            //Was added because list was empty initially  
            protected override void OnDataGridViewChanged()
            {
                base.OnDataGridViewChanged();
                // The list is bound once the cell joins a grid; a cell created before then starts
                // with no items.
                if (this.DataGridView != null)
                    DataSource = (this.DataGridView as DataViewGroupGrid).AvailableViewColumns;
            }
            public override object DataSource
            {
                // The getter always reads the grid's current list, so the value stored through the
                // setter matters only to the base class.
                get
                {
                    if (this.DataGridView != null)
                        return (this.DataGridView as DataViewGroupGrid).AvailableViewColumns;
                    else
                        return null;
                }
                set
                {
                    base.DataSource = value;
                }
            }
            /// <summary>
            /// Values are ViewColumn objects and the shown text is a string; the parsing below maps
            /// between the two.
            /// </summary>
            public override Type ValueType
            {
                get
                {
                    return typeof(ViewColumn);
                }
            }
            public override Type FormattedValueType
            {
                get
                {
                    return typeof(string);
                }
            }
            /// <summary>
            /// Text typed or chosen is turned back into the ViewColumn with the same Name; with no
            /// match the base parser decides.
            /// </summary>
            public override object ParseFormattedValue
                (object formattedValue, DataGridViewCellStyle cellStyle, System.ComponentModel.TypeConverter formattedValueTypeConverter, System.ComponentModel.TypeConverter valueTypeConverter)
            {
                // Throws if the cell is not in a grid, because DataSource is then null.
                foreach(ViewColumn v in (DataSource as System.Collections.Generic.IEnumerable<ViewColumn>))
                {
                    if (v.Name.Equals(formattedValue))
                        return v;
                }
                return base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
            }
        }
    }

    /// <summary>
    /// [Column CELL : it has Options]
    /// </summary>
    public class DataViewGroupAlias : DataViewGroupGridColumn
    {
        /// <summary>
        /// Column holding the alias, kept in the second cell of each row, which
        /// DataViewGroupColumnsCell writes its suggested alias to.
        /// </summary>
        public DataViewGroupAlias()
            : base(new DataViewGroupAliasCell())
        {
            //Added
            HeaderText = Language.GetString("STR_GRID_COLUMN_DATA_ALIAS");

            //Existing
            this.Name = "Alias";
        }

        public class DataViewGroupAliasCell : DataGridViewTextBoxCell
        {
            //Added
            private string m_Alias = string.Empty;
            public DataViewGroupAliasCell()
                : base()
            { }
            public string Alias
            {
                get { return m_Alias; }
                set { m_Alias = value; }
            }
            /// <summary>
            /// A null value leaves the stored alias as it was, so clearing the cell does not clear
            /// the alias.
            /// </summary>
            protected override bool SetValue(int rowIndex, object value)
            {
                //exception occurs because of null as value passint the overriden parts
                if (value != null) 
                    m_Alias = value.ToString();
                // The base copy is still written so the grid sees the edit, but reads come from
                // m_Alias.
                return base.SetValue(rowIndex, value);
            }
            protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, System.ComponentModel.TypeConverter valueTypeConverter, System.ComponentModel.TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
            {
                return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
            }
            /// <summary>
            /// Returns the stored alias for every row index, including the shared row.
            /// </summary>
            protected override object GetValue(int rowIndex)
            {
                return m_Alias;
            }
        }
    }

    // the cell type
    // Gives backup value
    // The ComboBoxCell and ComboBoxColumn get the values from a datasource, 
    // which you can define the same way - usually it's best to let the grid 
    // handle this, which AKA as unbound mode. 
    // All you have to do is add/insert items into Items collection. 
    // With the column just add the types and it's done.
    // if the column type works the values are assigned to the Items in the combobox cell.
    public class SortTypeCollumn : DataGridViewComboBoxColumn
    {
        //Added
        private DropDownGridCell m_Cell;

        /// <summary>
        /// The column's items are SortType values, while SortCellEdit lists string keys; the two
        /// sets must stay in the same order to line up.
        /// </summary>
        public SortTypeCollumn()
            : base()
        {
            //Added
            CellTemplate = new DropDownGridCell();

            // Order here sets the order shown in the drop-down.
            Items.Add(PortalBuilder.Model.SortType.Ascending);
            Items.Add(PortalBuilder.Model.SortType.Descending);
            Items.Add(PortalBuilder.Model.SortType.Unsorted);
        }
    }
    
    // customize the editor to perform certain behavior 
    // https://msdn.microsoft.com/en-us/library/windows/forms/ms248340%28v=vs.110%29.aspx
    // Implements a custom DataGridViewComboBoxEditingControl.
    // http://msdn.microsoft.com/en-us/library/sxh9wxz5%28v=VS.80%29.aspx
    // - Wrap the control in a class that inherits from DataGridViewComboBoxEditingControl.
    // Because the derived class inherits much of its functionality from the base class, 
    // you only have to write code to handle the functionality you want to add or change. 
    // In addition to the functionality inherited from the base class, 
    // the ComboBox editing control must implement IDataGridViewEditingControl 
    // or inherit from a class that implements this interface in order to implement 
    // methods necessary to function properly in the DataGridViewComboBox cell control.
    // you have to keep track of whether the editing control has contents typed by the users, 
    // which differ from the preexisting contents, by overriding the control's OnSelectedIndexChanged method.
    internal class SortCellEdit : DataGridViewComboBoxEditingControl
    {
        public SortCellEdit()
            : base()
        {
            // DropDownList stops free text, so only the three listed entries can be chosen.
            DropDownStyle = ComboBoxStyle.DropDownList;
            this.Items.Add("STR_GRID_ASCENDING");
            this.Items.Add("STR_GRID_DESCENDING");
            this.Items.Add("STR_GRID_UNSORTED");
        }

        //This combo is connected to a grid cell = irregular call construct.
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            // Only choosing the ascending entry marks the cell as changed; picking either other
            // entry leaves the flag untouched by this override.
            if (this.Text == "STR_GRID_ASCENDING")
            {
                EditingControlValueChanged = true;
            }
        }

        //until now nothing special added, some methods below are placeholders

        public override object EditingControlFormattedValue
        {
            get { return base.EditingControlFormattedValue; }
            set { base.EditingControlFormattedValue = value; }
        }
        /// <summary>
        /// Pass-throughs kept as override points; they add no behaviour.
        /// </summary>
        public override bool EditingControlValueChanged
        {
            get { return base.EditingControlValueChanged; }
            set { base.EditingControlValueChanged = value; }
        }
    }
}
