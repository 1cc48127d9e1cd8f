/*
 * A text cell that shows and edits one language's translation of the string ID held in the first
 * cell of its row. Its displayed text comes from the owning LanguageDataGridColumn's table, not
 * from the cell's stored value. A committed edit writes back into that table through SetString,
 * which also marks the column dirty. Editing uses StringIDEditingControl, which is given the
 * column's language.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using PortalBuilder.Base;

namespace obleRix.IDETranslator
{
    public class LanguageDataGridColumnCell: DataGridViewTextBoxCell
    {
        public LanguageDataGridColumnCell()
	        : base()
        {
      
        }



        public LanguageDataGridColumn LanguageColumn
        {
            get
            {
                return OwningColumn as LanguageDataGridColumn;
            }
        }

        public Language Language
        {
            get
            {
                LanguageDataGridColumn oC = OwningColumn as LanguageDataGridColumn;
                if (oC == null) return null;
                return oC.Language;
            }
        }

        public String STR_ID
        {
            get
            {
                if (DataGridView == null) return null;
                if (OwningRow == null) return null;
                // The string ID is read from cell 0 of the row, so the ID column must stay first
                // and hold strings; any other type there fails the cast.
                return (string)OwningRow.Cells[0].Value;
            }
        }

        public string STR_ID_Value
        {
            get
            {
                if (string.IsNullOrEmpty(STR_ID) || Language == null)
                    return string.Empty;
                if (LanguageColumn != null)
                {
                    return LanguageColumn.GetString(STR_ID);
                }
                return string.Empty;
            }
        }


        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            // The stored value is ignored and the text always comes from the column's table. A
            // cell with no ID, or one outside a language column, shows empty.
            return STR_ID_Value;
        }

        public override Type EditType
        {
            get
            {
                return typeof(StringIDEditingControl);
            }
        }

        public override object DefaultNewRowValue
        {
            get
            {
                // A new row's value defaults to the row's ID, or to empty when the row has none.
                return STR_ID == null ? string.Empty : STR_ID;
            }
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            // Mono's text box cell puts a plain text box of its own in place of the grid's editing
            // control of EditType; there the grid's own editing control takes the cell's text.
            if (Type.GetType("Mono.Runtime") == null)
                base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            else
                DataGridView.EditingControl.Text = Convert.ToString(initialFormattedValue);
            // The editing control is cast to the EditType declared above and gets the column's
            // language before editing begins.
            StringIDEditingControl ctl = DataGridView.EditingControl as StringIDEditingControl;
            ctl.Language = this.Language;
        }


        protected override void OnDataGridViewChanged()
        {
            base.OnDataGridViewChanged();
        }

        protected override bool SetValue(int rowIndex, object value)
        {
            // The edit goes into the column's table first, which marks the whole column dirty. The
            // cell is then bolded so that changed translations stand out.
            LanguageColumn.SetString(STR_ID, (string)value);
            Style.Font = new System.Drawing.Font(DataGridView.Font, System.Drawing.FontStyle.Bold);
            return base.SetValue(rowIndex, value);
        }
    }
}
