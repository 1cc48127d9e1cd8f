/*
 * Grid column whose template cell is a ComboCell, so its cells edit as combo boxes.
 */
using System.Windows.Forms;

namespace obleRix.SetRowValuesAction
{
    public class CConfigGridColumn : DataGridViewColumn
    {
        public CConfigGridColumn()
            : base(new ComboCell())
        {
        }

    }

}
