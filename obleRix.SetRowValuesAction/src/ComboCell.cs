/*
 * Text-box grid cell that edits through a ComboCellEditingControl and loads that control's
 * drop-down list from its own Items each time editing starts. The value is stored as plain text,
 * so an entry outside the list is kept as typed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace obleRix.SetRowValuesAction
{
    public class ComboCell : DataGridViewTextBoxCell
    {
        private List<object> m_Items = new List<object>();

        public ComboCell()
            : base()
        {
        }

        protected override void OnKeyDown(KeyEventArgs e, int rowIndex)
        {
            base.OnKeyDown(e, rowIndex);
        }

        public override Type EditType
        {
            get { return typeof(ComboCellEditingControl); }
        }

        protected override bool SetValue(int rowIndex, object value)
        {
            return base.SetValue(rowIndex, value);
        }
        protected override object GetValue(int rowIndex)
        {
            return base.GetValue(rowIndex);
        }

        /// <summary>
        /// The grid reuses one editing control across cells, so the list is cleared and refilled
        /// from this cell's Items on every edit. DropDown style allows free typing as well as
        /// choosing from the list.
        /// </summary>
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            // Mono's text box cell puts a plain text box of its own in place of the grid's editing
            // control of EditType; there the grid's own editing control takes the cell's text
            // after its list, and it knows its grid first, as it does on Windows.
            if (Type.GetType("Mono.Runtime") == null)
                base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            ComboBox comboBox = this.DataGridView.EditingControl as ComboBox;
            comboBox.DropDownStyle = ComboBoxStyle.DropDown;
            comboBox.Items.Clear();
            comboBox.Items.AddRange(m_Items.ToArray());
            if (Type.GetType("Mono.Runtime") != null)
            {
                ((IDataGridViewEditingControl)comboBox).EditingControlDataGridView = DataGridView;
                comboBox.Text = Convert.ToString(initialFormattedValue);
            }
        }

        /// <summary>
        /// Get-only: callers fill the list in place before the cell is edited.
        /// </summary>
        public List<object> Items
        {
            get { return m_Items; }
        }
    }
}
