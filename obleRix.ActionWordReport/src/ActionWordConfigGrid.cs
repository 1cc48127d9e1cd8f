/*
 * The combo column and cell of the Word report's mapping grid: the combo cell of the
 * set-row-values action.
 */
using System.Windows.Forms;

namespace PortalBuilder.Actions
{
    public class ActionWordConfigGrid : DataGridViewColumn
    {
        public ActionWordConfigGrid()
            : base(new ActionComboCell())
        {
        }
    }

    public class ActionComboCell : obleRix.SetRowValuesAction.ComboCell
    {
    }
}
