/*
 * Combo-box editing control whose formatted value is its typed text rather than a selected item,
 * so free text reaches the cell. Every text change marks the edit as changed and flags the grid's
 * current cell dirty.
 */
using System;
using System.Windows.Forms;

namespace obleRix.SetRowValuesAction
{
    public class ComboCellEditingControl : DataGridViewComboBoxEditingControl
    {
        public ComboCellEditingControl()
            : base()
        {
            
        }

        /// <summary>
        /// Ignores the context and returns the control's current Text.
        /// </summary>
        public override object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }
        public override object EditingControlFormattedValue
        {
            get
            {
                return this.Text;
            }
            // Null clears the box; any other value is shown as its ToString text.
            set
            {
                if (value != null)
                {
                    this.Text = value.ToString();
                }
                else
                    this.Text = string.Empty;
            }
        }

        public override bool EditingControlValueChanged
        {
            get { return base.EditingControlValueChanged; }
            set { base.EditingControlValueChanged = value; }
        }
        /// <summary>
        /// Raised on each keystroke or selection, so the grid learns of the change while the user
        /// is still editing, not only when focus leaves.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            EditingControlValueChanged = true;
            EditingControlDataGridView.NotifyCurrentCellDirty(true);
        }

    }
}
