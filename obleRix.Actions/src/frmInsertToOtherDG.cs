/*
 * Lets the user pick a destination data group and, for each of its fields, either a source field
 * name or a runtime default value, storing the result in the InsertOtherDGConfig given to the
 * constructor. The constructor lists every data group name. Choosing one rebuilds the grid, and
 * Load refills it from a saved mapping. Pressing OK merges the grid into config.DestinationDG and
 * config.DestinationRowsValues. Both grid builders look up config.SourceDG by name, so it must
 * name a data group of the portal model.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using obleRix.SetRowValuesAction;
using PortalBuilder.IDE;
using PortalBuilder.PortalServices;
using PortalBuilder.Model;

namespace PortalBuilder.Actions
{
    public partial class frmInsertToOtherDG : UserControl, PortalBuilder.IDE.IDialogContent
    {
        /// <summary>
        /// Read once in the constructor; every later lookup indexes its DataGroups by the names
        /// shown in the combo box.
        /// </summary>
        PortalBuilder.Model.IPortalDataModel m_dataModel = null;

        private InsertOtherDGConfig config = null;

        public frmInsertToOtherDG(InsertOtherDGConfig config)
        {
            InitializeComponent();

            this.Text = cydeNex.Language.GetString("STR_INSERT_OTHER_DG");
            fieldValueGrid.Columns[0].HeaderText = cydeNex.Language.GetString("STR_DESTINATION_FIELDS");
            fieldValueGrid.Columns[1].HeaderText = cydeNex.Language.GetString("STR_FIELD_VALUES");

            IPortalModelManagerService pmm = (IPortalModelManagerService)PortalServices.oXPortalServices.Services.GetService(typeof(IPortalModelManagerService));
            m_dataModel = pmm.GetPortal().Object.DataModel;

            foreach (IDataGroup dg in m_dataModel.DataGroups)
            {
               cmbDestinationDG.Items.Add(dg.Name);
            }

            this.config = config;
            // Subscribed so that cell value errors never surface as exceptions or the grid's
            // default error dialog.
            fieldValueGrid.DataError += new DataGridViewDataErrorEventHandler(fieldValueGrid_DataError);
        }

        private void fieldValueGrid_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.Cancel = true;
            e.ThrowException = false;
        }

        /// <summary>
        /// The row counter i advances only for rows actually added, keeping grid rows aligned when
        /// default columns are skipped. With destination columns A (a default column), B and C, B
        /// lands in row 0 and C in row 1.
        /// </summary>
        private void cmbDestinationDG_SelectedIndexChanged(object sender, EventArgs e)
        {
            IDataGroup destinationDG = m_dataModel.DataGroups[cmbDestinationDG.SelectedItem.ToString()];
            IDataGroup sourceDG = m_dataModel.DataGroups[config.SourceDG];

            int i = 0;
            fieldValueGrid.Rows.Clear();
            foreach (IDGColumn col in destinationDG.DGColumns)
            {
               if (!DataGroup.DefaultColumns.IsDefaultColumn(col.Name))
               {
                  fieldValueGrid.Rows.Add();
                  fieldValueGrid[0, i].Value = col.Name;

                  // Each value cell offers every source column name followed by the runtime
                  // default values, so a mapping is either a source field or a default.
                  foreach (IDGColumn col2 in sourceDG.DGColumns)
                  {
                     (fieldValueGrid[1, i] as ComboCell).Items.Add(col2.Name);
                  }

                  (fieldValueGrid[1, i] as ComboCell).Items.AddRange(RuntimeDatabindValues.DefaultValues());

                  i++;
               }
            }
        }
         
        /// <summary>
        /// Applies the same merge as the OK branch of the dialog-closing handler.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (config.DestinationDG != cmbDestinationDG.SelectedItem.ToString())
                config.DestinationRowsValues.Clear();
            config.DestinationDG = cmbDestinationDG.SelectedItem.ToString();

            foreach (DataGridViewRow row in fieldValueGrid.Rows)
            {
                if (row.Cells[1].Value != null)
                {
                    // An existing key is overwritten and a new key is added. Rows left without a
                    // value keep any entry stored earlier.
                    if (config.DestinationRowsValues.Count != 0 &&
                        config.DestinationRowsValues.ContainsKey(row.Cells[0].Value.ToString()))
                        config.DestinationRowsValues[row.Cells[0].Value.ToString()] = row.Cells[1].Value.ToString();
                    else
                        config.DestinationRowsValues.Add(row.Cells[0].Value.ToString(), row.Cells[1].Value.ToString());
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
        }
 
        /// <summary>
        /// A saved mapping is restored only when it has at least one entry; otherwise the user
        /// starts from an empty grid.
        /// </summary>
        private void frmInsertToOtherDG_Load(object sender, EventArgs e)
        {
            if (config != null && config.DestinationRowsValues.Count != 0)
            {
                cmbDestinationDG.SelectedItem = config.DestinationDG;
                if (cmbDestinationDG.SelectedItem == null)
                    return;

                IDataGroup destinationDG = m_dataModel.DataGroups[cmbDestinationDG.SelectedItem.ToString()];
                IDataGroup sourceDG = m_dataModel.DataGroups[config.SourceDG];

                int i = 0;
                // Setting SelectedItem above has already fired SelectedIndexChanged and filled the
                // grid, so it is cleared here to avoid duplicate rows.
                fieldValueGrid.Rows.Clear();
                // Unlike SelectedIndexChanged, this makes one row per destination column, default
                // columns included, so i equals the column's position.
                fieldValueGrid.Rows.Add(destinationDG.DGColumns.Count);
                string fieldName;
                foreach (IDGColumn col in destinationDG.DGColumns)
                {
                    fieldValueGrid[0, i].Value = col.Name; 
                    foreach (IDGColumn col2 in sourceDG.DGColumns)
                    {
                        (fieldValueGrid[1, i] as ComboCell).Items.Add(col2.Name); 
                    }

                    (fieldValueGrid[1, i] as ComboCell).Items.AddRange(RuntimeDatabindValues.DefaultValues());
                    fieldName = fieldValueGrid[0, i].Value.ToString();
                    // The saved value is shown only when the field has a non-null entry; other
                    // cells stay empty.
                    if (config.DestinationRowsValues.ContainsKey(fieldName) && (object)config.DestinationRowsValues[fieldName] != null)
                        (fieldValueGrid[1, i] as ComboCell).Value = config.DestinationRowsValues[fieldName];

                    i++;
                }
            }
        }

        #region IDialogContent Members

        public Control Control
        {
            get { return this; }
        }

        IWorkspaceDialog m_WorkspaceDialog = null;

        public IWorkspaceDialog WorkspaceDialog
        {
            get
            {
                return m_WorkspaceDialog;
            }
            // Moving the closing subscription from the old dialog to the new one stops a former
            // host from writing into config and prevents a double subscription.
            set
            {
                // odsubskrajbovanje od starmot dialog
                if (m_WorkspaceDialog != null)
                    m_WorkspaceDialog.WorkspaceDialogClosing -= new WorkspaceDialogEventHandler(m_WorkspaceDialog_WorkspaceDialogClosing);

                m_WorkspaceDialog = value;

                // subskrajbovanje na noviot dialog
                if (m_WorkspaceDialog != null)
                    m_WorkspaceDialog.WorkspaceDialogClosing += new WorkspaceDialogEventHandler(m_WorkspaceDialog_WorkspaceDialogClosing);

                OnWorkspaceDialogChanged();
            }
        }

        void OnWorkspaceDialogChanged()
        {
            if (WorkspaceDialog != null)
            {
                WorkspaceDialog.Title = cydeNex.Language.GetString("STR_INSERT_OTHER_DG");
                WorkspaceDialog.Description = cydeNex.Language.GetString("STR_INSERT_OTHER_DG");
            }
        }

        public Size DialogSize
        {
            get { return new Size(300, 300); }
        }
        #endregion

        /// <summary>
        /// Does nothing if another handler has already cancelled the close. Only the OK button
        /// writes the grid back into config; any other button leaves config untouched.
        /// </summary>
        private void m_WorkspaceDialog_WorkspaceDialogClosing(object sender, WorkspaceDialogEventArgs e)
        {
            if (e.Cancel)
                return;

            if (e.Button == WorkspaceDialogButtons.OK && cmbDestinationDG.SelectedItem != null)
            {
                if (config.DestinationDG != cmbDestinationDG.SelectedItem.ToString())
                    config.DestinationRowsValues.Clear();
                config.DestinationDG = cmbDestinationDG.SelectedItem.ToString();
                foreach (DataGridViewRow row in fieldValueGrid.Rows)
                {
                    if (row.Cells[1].Value != null)
                    {
                        if (config.DestinationRowsValues.Count != 0 &&
                            config.DestinationRowsValues.ContainsKey(row.Cells[0].Value.ToString()))
                            config.DestinationRowsValues[row.Cells[0].Value.ToString()] = row.Cells[1].Value.ToString();
                        else
                            config.DestinationRowsValues.Add(row.Cells[0].Value.ToString(), row.Cells[1].Value.ToString());
                    }
                }
            }
        }
    }
}
