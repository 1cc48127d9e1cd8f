/*
 * Lays out the organization designer's edit panes and dialogs as rows of a localized label and
 * its editing control.
 */
using System.Windows.Forms;
using PortalBuilder.IDE;

namespace PortalBuilder.OrganizationDesigner.Controls
{
    internal static class FieldTable
    {
        /// <summary>
        /// The first column is a fixed 120 px for labels, and the second takes all remaining width.
        /// The table is added to the owner and filled.
        /// </summary>
        public static TableLayoutPanel Create(Control owner)
        {
            TableLayoutPanel table = new TableLayoutPanel();
            table.Dock = DockStyle.Fill;
            table.ColumnCount = 2;
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            owner.Controls.Add(table);
            return table;
        }

        /// <summary>
        /// The label and its control are added one after the other; with two columns the table
        /// flows them into one row per call.
        /// </summary>
        public static void AddRow(TableLayoutPanel table, string stringID, Control control)
        {
            Label label = new Label();
            label.Text = cydeNex.Language.GetString(stringID);
            label.AutoSize = true;
            // Fill stretches the control across its cell in the second column.
            control.Dock = DockStyle.Fill;
            table.Controls.Add(label);
            table.Controls.Add(control);
        }
    }
}
