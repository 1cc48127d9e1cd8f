using System;

namespace PortalBuilder.DataViewGroupDesigner
{
    /// <summary>
    /// Cell template of the sort column: a combo box cell edited through SortCellEdit.
    /// </summary>
    public class DropDownGridCell : System.Windows.Forms.DataGridViewComboBoxCell
    {
        public override Type EditType
        {
            get { return typeof(SortCellEdit); }
        }
    }
}
