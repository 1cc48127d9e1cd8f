/*
 * Setup dialog of the set-row-values action: one row per column of the start page's data group,
 * whose value is a column of the same row, a runtime value or typed literal text. OK writes the
 * filled rows into the config given to the constructor.
 */
using System.Drawing;
using System.Windows.Forms;
using PortalBuilder.IDE;
using PortalBuilder.Model;
using PortalBuilder.PortalServices;

namespace obleRix.SetRowValuesAction
{
    public class frmActionSetRowValues : UserControl, IDialogContent
    {
        private ActionSetRowValuesConfig config = null;
        private DataGridView fieldValueGrid = new DataGridView();
        private IWorkspaceDialog m_WorkspaceDialog = null;

        public frmActionSetRowValues(ActionSetRowValuesConfig config)
        {
            this.config = config;
            Text = cydeNex.Language.GetString("STR_SET_ROW_VALUES");
            fieldValueGrid.Dock = DockStyle.Fill;
            fieldValueGrid.AllowUserToAddRows = false;
            fieldValueGrid.Columns.Add("Column", cydeNex.Language.GetString("STR_DESTINATION_FIELDS"));
            fieldValueGrid.Columns[0].ReadOnly = true;
            fieldValueGrid.Columns.Add(new CConfigGridColumn());
            fieldValueGrid.Columns[1].HeaderText = cydeNex.Language.GetString("STR_FIELD_VALUES");
            Controls.Add(fieldValueGrid);

            IPortalModelManagerService pmm = (IPortalModelManagerService)oXPortalServices.Services.GetService(typeof(IPortalModelManagerService));
            IDataGroup dataGroup = pmm.GetPortal().Object.DataModel.DataGroups[config.SourceDG];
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
                if (config.DestinationRowsValues.ContainsKey(col.Name))
                    cell.Value = config.DestinationRowsValues[col.Name];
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
                    config.DestinationRowsValues[column] = row.Cells[1].Value.ToString();
                else
                    config.DestinationRowsValues.Remove(column);
            }
        }
    }
}
