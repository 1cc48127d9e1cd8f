/*
 * Setup dialog of the set-row-values action: one row per column of the start page's data group,
 * whose value is a column of the same row, a runtime value or typed literal text. OK writes the
 * filled rows into the config given to the constructor. The update-row-custom action of
 * obleRix.Actions edits its mapping with it too.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using PortalBuilder.IDE;
using PortalBuilder.Model;
using PortalBuilder.PortalServices;

namespace obleRix.SetRowValuesAction
{
    public class frmActionSetRowValues : UserControl, IDialogContent
    {
        private Dictionary<string, string> m_Values = null;
        private DataGridView fieldValueGrid = new DataGridView();
        private IWorkspaceDialog m_WorkspaceDialog = null;

        public frmActionSetRowValues(ActionSetRowValuesConfig config)
            : this(config.SourceDG, config.DestinationRowsValues, cydeNex.Language.GetString("STR_SET_ROW_VALUES"))
        {
        }

        /// <summary>
        /// Edits the values of the columns of a data group, kept by column name.
        /// </summary>
        public frmActionSetRowValues(string sourceDG, Dictionary<string, string> values, string title)
        {
            m_Values = values;
            Text = title;
            fieldValueGrid.Dock = DockStyle.Fill;
            fieldValueGrid.AllowUserToAddRows = false;
            fieldValueGrid.Columns.Add("Column", cydeNex.Language.GetString("STR_DESTINATION_FIELDS"));
            fieldValueGrid.Columns[0].ReadOnly = true;
            fieldValueGrid.Columns.Add(new CConfigGridColumn());
            fieldValueGrid.Columns[1].HeaderText = cydeNex.Language.GetString("STR_FIELD_VALUES");
            Controls.Add(fieldValueGrid);

            IPortalModelManagerService pmm = (IPortalModelManagerService)oXPortalServices.Services.GetService(typeof(IPortalModelManagerService));
            IDataGroup dataGroup = pmm.GetPortal().Object.DataModel.DataGroups[sourceDG];
            if (dataGroup == null)
                return;
            foreach (IDGColumn col in dataGroup.DGColumns)
            {
                int i = fieldValueGrid.Rows.Add();
                fieldValueGrid[0, i].Value = col.Name;
                ComboCell cell = (ComboCell)fieldValueGrid[1, i];
                foreach (IDGColumn source in dataGroup.DGColumns)
                    cell.Items.Add(source.Name);
                cell.Items.AddRange(RuntimeDatabindValues.DefaultValues());
                if (values.ContainsKey(col.Name))
                    cell.Value = values[col.Name];
            }
        }

        public Control Control
        {
            get { return this; }
        }

        public IWorkspaceDialog WorkspaceDialog
        {
            get { return m_WorkspaceDialog; }
            set
            {
                if (m_WorkspaceDialog != null)
                    m_WorkspaceDialog.WorkspaceDialogClosing -= new WorkspaceDialogEventHandler(m_WorkspaceDialog_WorkspaceDialogClosing);
                m_WorkspaceDialog = value;
                if (m_WorkspaceDialog != null)
                {
                    m_WorkspaceDialog.WorkspaceDialogClosing += new WorkspaceDialogEventHandler(m_WorkspaceDialog_WorkspaceDialogClosing);
                    m_WorkspaceDialog.Title = Text;
                    m_WorkspaceDialog.Description = Text;
                }
            }
        }

        public Size DialogSize
        {
            get { return new Size(300, 300); }
        }

        /// <summary>
        /// On OK each row with a value sets its column's entry; emptied rows drop theirs.
        /// </summary>
        private void m_WorkspaceDialog_WorkspaceDialogClosing(object sender, WorkspaceDialogEventArgs e)
        {
            if (e.Cancel || e.Button != WorkspaceDialogButtons.OK)
                return;
            fieldValueGrid.EndEdit();
            foreach (DataGridViewRow row in fieldValueGrid.Rows)
            {
                string column = row.Cells[0].Value.ToString();
                if (row.Cells[1].Value != null && row.Cells[1].Value.ToString() != string.Empty)
                    m_Values[column] = row.Cells[1].Value.ToString();
                else
                    m_Values.Remove(column);
            }
        }
    }
}
