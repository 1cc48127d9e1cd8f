namespace PortalBuilder.DataViewGroupDesigner
{

    // the cell type
    // Gives backup value
    // The ComboBoxCell and ComboBoxColumn get the values from a datasource, 
    // which you can define the same way - usually it's best to let the grid 
    // handle this, which AKA as unbound mode. 
    // All you have to do is add/insert items into Items collection. 
    // With the column just add the types and it's done.
    // if the column type works the values are assigned to the Items in the combobox cell.

    public class SortTypeCollumn : System.Windows.Forms.DataGridViewComboBoxColumn
    {
        //Added
        private DropDownGridCell m_Cell;

        /// <summary>
        /// Same as the column in the obleRix namespace, but in
        /// PortalBuilder.DataViewGroupDesigner, so both types exist side by side and a caller picks
        /// one by namespace.
        /// </summary>
        public SortTypeCollumn()
            : base()
        {
            //Added
            CellTemplate = new DropDownGridCell();
            // Items are SortType values; their order sets the order shown and has to match the
            // string keys in SortCellEdit.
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
    
    internal class SortCellEdit : System.Windows.Forms.DataGridViewComboBoxEditingControl
    {
        /// <summary>
        /// Editing control for the sort column; the string keys here are listed in the same order
        /// as the SortType items.
        /// </summary>
        public SortCellEdit()
        {
            // DropDownList allows only the listed entries, never typed text.
            this.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Items.Add("STR_GRID_ASCENDING");
            this.Items.Add("STR_GRID_DESCENDING");
            this.Items.Add("STR_GRID_UNSORTED");
            
        }
        //This combo is connected to a grid cell = irregular call construct.
        protected override void OnSelectedIndexChanged(System.EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            // Only the ascending key sets the changed flag; the other two entries rely on the base
            // class to report a change.
            if (this.Text == "STR_GRID_ASCENDING")
            {
                EditingControlValueChanged = true;
            }
        }
        
        //until now nothing special added,
        //placeholders

        public override object EditingControlFormattedValue
        {
            get { return base.EditingControlFormattedValue; }
            set { base.EditingControlFormattedValue = value; }
        }
        /// <summary>
        /// Pass-throughs with no added behaviour, kept as override points.
        /// </summary>
        public override bool EditingControlValueChanged
        {
            get { return base.EditingControlValueChanged; }
            set { base.EditingControlValueChanged = value; }
        }
    }
}
