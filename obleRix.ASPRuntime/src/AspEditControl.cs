using System;
using PortalBuilder.Model;

namespace PortalBuilder.ASP
{
    /// <summary>
    /// Base of the controls that edit one column of the page's row, which the page keeps in
    /// session under "&lt;DataGroup&gt;.Row". On the first request the editor shows the row's value;
    /// SetRowCellValue writes the edited value back into the row.
    /// </summary>
    public abstract class AspEditControl : AspDataBindControl, IEditControl
    {
        public AspEditControl()
        {
        }

        public IDGRow SelectedRow
        {
            get { return this.Page.Session[this.DataGroup + ".Row"] as IDGRow; }
        }

        public IDGRowItem RowItem
        {
            get { return SelectedRow != null ? SelectedRow.Item(DataColumn) : null; }
        }

        /// <summary>
        /// A value set on the control wins; else the row's value; else the column's default.
        /// </summary>
        protected override object GetBindValue()
        {
            if (this.ViewState["Value"] == null && RowItem != null && RowItem.Value != null && RowItem.Value != DBNull.Value)
                return RowItem.Value;
            return base.GetBindValue();
        }

        /// <summary>
        /// Shows the bound value in the editor.
        /// </summary>
        protected virtual void GetRowCellValue()
        {
        }

        /// <summary>
        /// Writes the editor's value into the page's row.
        /// </summary>
        public virtual void SetRowCellValue()
        {
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            EnsureChildControls();
            if (!this.Page.IsPostBack)
                GetRowCellValue();
        }
    }
}
