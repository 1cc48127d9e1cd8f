/*
 * Configures a Word report action for a portal page, keeping all state in the shared m_Config and
 * m_Page. The constructor fills the controls in a fixed order: the file-column combo from the
 * page's data group, then one grid row per placeholder word found in the stored template, then the
 * page control names in each row's first cell, and finally the saved pairs, matched to rows by
 * position. Browsing copies a new template into the reports folder under a unique name, deletes
 * a copy made earlier in this dialog and rebuilds the grid. When the workspace dialog closes with
 * OK, the rows and the chosen column are written back into m_Config and the template the dialog
 * opened with is deleted; otherwise the new copy is deleted and that template stays.
 */
using PortalBuilder.IDE;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using PortalBuilder.Model;

namespace PortalBuilder.Actions
{
    public class frmActionWordConfig : UserControl, IDialogContent
    {
        /// <summary>
        /// Config is dereferenced at once and must not be null. Page may be null; FillPageControls
        /// returns at once, and FillDataGroup finds no data group and leaves the combo disabled.
        /// FillDataGrid must run before FillPageControls and SelectExistentValues, because both of
        /// them only touch rows that already exist.
        /// </summary>
        public frmActionWordConfig(WordReportConfig Config, IPortalPage Page)
        {
            InitializeComponent();
            this.Text = cydeNex.Language.GetString("STR_WORD_REPORT_CONFIG");
            fieldValueGrid.Columns[0].HeaderText = cydeNex.Language.GetString("STR_WORD_CONTROL_ID");
            fieldValueGrid.Columns[1].HeaderText = cydeNex.Language.GetString("STR_WORD_WORD_VALUE");
            m_Config = Config;
            m_OpenedWordFilePath = Config.WordFilePath;
            m_Page = Page;
            // A saved value that a cell rejects raises DataError. Without a handler, the grid
            // would show its default error dialog.
            fieldValueGrid.DataError += new DataGridViewDataErrorEventHandler(fieldValueGrid_DataError);
            txtWordDocument.Text = m_Config.WordFilePath;
            FillDataGroup();
            FillDataGrid();
            FillPageControls();
            SelectExistentValues();
        }

        WordReportConfig m_Config = null;
        string m_OpenedWordFilePath = null;
        IPortalPage m_Page = null;

        public System.Windows.Forms.Control Control
        {
            get { return this; }
        }

        #region Workspace Dialog
        IWorkspaceDialog m_WorkspaceDialog = null;
        /// <summary>
        /// The setter unsubscribes from the old dialog before subscribing to the new one. This
        /// keeps a single closing handler on m_Config, even when the same dialog is assigned twice.
        /// </summary>
        public IWorkspaceDialog WorkspaceDialog
        {
            get { return m_WorkspaceDialog; }
            set
            {
                if (m_WorkspaceDialog != null)
                    m_WorkspaceDialog.WorkspaceDialogClosing -= new WorkspaceDialogEventHandler(m_WorkspaceDialog_WorkspaceDialogClosing);

                m_WorkspaceDialog = value;

                if (m_WorkspaceDialog != null)
                    m_WorkspaceDialog.WorkspaceDialogClosing += new WorkspaceDialogEventHandler(m_WorkspaceDialog_WorkspaceDialogClosing);

                OnWorkspaceDialogChanged();
            }
        }

        /// <summary>
        /// Matches the size set in InitializeComponent.
        /// </summary>
        public Size DialogSize
        {
            get { return new Size(440, 483); }
        }
        #endregion

        #region Events/Methods
        void OnWorkspaceDialogChanged()
        {
            if (WorkspaceDialog != null)
            {
                WorkspaceDialog.Title = cydeNex.Language.GetString("STR_WORD_REPORT_CONFIG");
                WorkspaceDialog.Description = cydeNex.Language.GetString("STR_WORD_REPORT_CONFIG");
            }
        }

        /// <summary>
        /// Nothing is written if the dialog was cancelled, and closing with a button other than OK
        /// only puts back the template the dialog opened with.
        /// Pairs are rebuilt one per row, in row order, so saved pairs that had no row are dropped.
        /// A null cell leaves that property as the new pair has it.
        /// </summary>
        void m_WorkspaceDialog_WorkspaceDialogClosing(object sender, WorkspaceDialogEventArgs e)
        {
            if(e.Cancel)
                return;

            if (e.Button == WorkspaceDialogButtons.OK)
            {
                m_Config.ControlWordPairs.Clear();
                foreach (DataGridViewRow Row in fieldValueGrid.Rows)
                {
                    ControlWordPair cw = new ControlWordPair();
                    if (Row.Cells[0].Value != null)
                        cw.ControlID = Row.Cells[0].Value.ToString();
                    if (Row.Cells[1].Value != null)                        
                        cw.WordToMatch = Row.Cells[1].Value.ToString();
                    
                    m_Config.ControlWordPairs.Add(cw);
                }

                // With no column selected, the previous RowFile is kept.
                if (cmbReportFile.SelectedItem != null)
                    m_Config.RowFile = cmbReportFile.SelectedItem.ToString();
                
                if (m_OpenedWordFilePath != string.Empty && m_OpenedWordFilePath != m_Config.WordFilePath)
                    DeleteReportFile(m_OpenedWordFilePath);
            }
            else if (m_Config.WordFilePath != m_OpenedWordFilePath)
            {
                DeleteReportFile(m_Config.WordFilePath);
                m_Config.WordFilePath = m_OpenedWordFilePath;
            }
        }

        void fieldValueGrid_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            //
            // Cancel all that mess
            // 
            e.Cancel = true;
            e.ThrowException = false;
        }

        /// <summary>
        /// A copy made earlier in this dialog is deleted once the new copy is made; the template the
        /// dialog opened with stays until it closes. Any exception, including a failed copy, is only
        /// shown in a message box, and leaves the config as it was.
        /// </summary>
        private void btnBrowseWord_Click(object sender, EventArgs e)
        {
            try
            {
                openFileDialog1.Filter = "Word Documents|*.doc|All Files|*.*";
                openFileDialog1.Title = "Select Word Document";
                if (openFileDialog1.ShowDialog() != DialogResult.OK)
                    return;
                //
                // Determine a non-existent file name for this file
                //
                string NewFilePath = LocalDocumentPath(openFileDialog1.FileName);
                //
                // Make a local copy of the document
                //
                File.Copy(openFileDialog1.FileName, NewFilePath);
                //
                // Remove older document if necessary
                //
                if (m_Config.WordFilePath != string.Empty && m_Config.WordFilePath != m_OpenedWordFilePath)
                    DeleteReportFile(m_Config.WordFilePath);

                // Only the file name is stored, and every path is rebuilt from GetReportsDataPath.
                m_Config.WordFilePath = Path.GetFileName(NewFilePath);
                //
                // Fill Data Grid
                //
                bool GotWord = FillDataGrid(); 
                // A template with no placeholders returns here, so the page control names and the
                // text box are not refreshed.
                if(!GotWord)
                    return;
                //
                // Fill Page Controls
                //
                FillPageControls();

                txtWordDocument.Text = m_Config.WordFilePath;


            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        #endregion

        #region Privates
        /// <summary>
        /// Returns true only when the template exists in the reports folder and yields at least one
        /// placeholder; otherwise the grid is left unchanged. Every row's word cell offers the full
        /// list. For example, three placeholders give three rows, each offering all three words.
        /// The grid starts disabled in the designer and is enabled here.
        /// </summary>
        bool FillDataGrid()
        {
            if(m_Config.WordFilePath == string.Empty)
                return false;

            string FilePath = GetReportsDataPath() + m_Config.WordFilePath;

            if (File.Exists(FilePath))
            {
                List<string> VarWords = new WordAutomation().GetVarWords(FilePath);
                if (VarWords.Count == 0)
                    return false;

                fieldValueGrid.Enabled = true;
                fieldValueGrid.Rows.Clear();
                foreach (string Var in VarWords)
                {
                    // AllowUserToAddRows is false, so there is no new-row line, and Rows.Count - 1
                    // is the row just added.
                    fieldValueGrid.Rows.Add();
                    (fieldValueGrid[1, fieldValueGrid.Rows.Count - 1] as ActionComboCell).Items.AddRange(VarWords.ToArray());
                }

                    return true;
            }
            else
                return false;
       
        }

        /// <summary>
        /// Every existing row gets the same list of control names in its first cell. Rows added
        /// later receive none until this runs again.
        /// </summary>
        void FillPageControls()
        {
            if (m_Page == null)
                return;

            List<string> ControlNames = GetViewAndEditControlNames();
            foreach (DataGridViewRow Row in fieldValueGrid.Rows)
            {
                (Row.Cells[0] as ActionComboCell).Items.AddRange(ControlNames.ToArray());
            }
        }

        /// <summary>
        /// Only edit and view controls are offered, and their ModelName is what gets saved as
        /// ControlID.
        /// </summary>
        List<string> GetViewAndEditControlNames()
        {
            List<string> ControlNames = new List<string>();
            foreach (IPortalControl PC in m_Page.PortalControls)
            {
                if (!(PC is IEditControl || PC is IViewControl))
                    continue;

                ControlNames.Add(PC.ModelName);
            }
            return ControlNames;
        }

        /// <summary>
        /// Pair i is written into row i. When there are more pairs than rows, the extra pairs stop
        /// the loop and are later dropped on OK. An empty string leaves the cell blank.
        /// </summary>
        void SelectExistentValues()
        {
            int i = 0;
            foreach (ControlWordPair Cw in m_Config.ControlWordPairs)
            {
                if (i == fieldValueGrid.Rows.Count)
                    break;
                if (Cw.ControlID != "")
                {
                    fieldValueGrid.Rows[i].Cells[0].Value = Cw.ControlID;
                }

                if(Cw.WordToMatch != "")
                {
                    fieldValueGrid.Rows[i].Cells[1].Value = Cw.WordToMatch;
                }
                i++;
            }
        }

        /// <summary>
        /// Creates the folder on first use, so callers can copy into it or check for files there.
        /// The trailing backslash lets callers append a file name directly.
        /// </summary>
        string GetReportsDataPath()
        {
            string FilePath = oXPortalManager.Manager.PortalDirectory + "\\WordReports\\";
            if (!Directory.Exists(FilePath))
                Directory.CreateDirectory(FilePath);
            return FilePath;

        }

        /// <summary>
        /// Deletes the named template from the reports folder when it is there.
        /// </summary>
        void DeleteReportFile(string FileName)
        {
            string TemplateFilePath = GetReportsDataPath() + FileName;
            if (File.Exists(TemplateFilePath))
                File.Delete(TemplateFilePath);
        }

        /// <summary>
        /// Appends a counter before the extension until the name is free. For example, with
        /// report.doc taken the result is report1.doc, and with that also taken it is report2.doc.
        /// </summary>
        string LocalDocumentPath(string ExternalFileName)
        {
            string fileExt = Path.GetExtension(ExternalFileName);
            string fileNameWOExt = Path.GetFileNameWithoutExtension(ExternalFileName);
            string FileName = Path.GetFileName(ExternalFileName);
            string LocalFile = GetReportsDataPath() + FileName;
            if (File.Exists(LocalFile))
            {
                int i = 1;
                do
                {
                    LocalFile = GetReportsDataPath() + fileNameWOExt + i.ToString() + fileExt;
                    i++;
                }
                while (File.Exists(LocalFile));
            }
            return LocalFile;
        }

        /// <summary>
        /// Only select, insert and preview pages supply a data group. For other pages, or for an
        /// empty group, the combo stays disabled and empty.
        /// </summary>
        void FillDataGroup()
        {
            string DataGroup = "";
            if (m_Page is IPortalSelectPage)
            {
                DataGroup = (m_Page as IPortalSelectPage).DataGroup;
            }
            else if (m_Page is IPortalInsertPage)
            {
                DataGroup = (m_Page as IPortalInsertPage).DataGroup;
            }
            else if (m_Page is IPortalPreviewPage)
            {
                DataGroup = (m_Page as IPortalPreviewPage).DataGroup;
            }
            if (DataGroup == "")
                return;

            cmbReportFile.Enabled = true;
            IPortalDataModel DataModel = oXPortalManager.Manager.Portal.DataModel;
            foreach (IDGColumn Column in DataModel.DataGroups[DataGroup].DGColumns)
            {
                // Only columns typed "FileType" can hold the generated report.
                if (Column.DataType == "FileType")
                    cmbReportFile.Items.Add(Column.Name);
            }

            // The saved column is restored; otherwise the first candidate is selected.
            if (m_Config.RowFile != string.Empty)
                cmbReportFile.SelectedItem = m_Config.RowFile;
            else if (cmbReportFile.Items.Count > 0)
                cmbReportFile.SelectedIndex = 0;
        }
        #endregion
        #region Designer Code
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.fieldValueGrid = new System.Windows.Forms.DataGridView();
            this.clmControlID = new PortalBuilder.Actions.ActionWordConfigGrid();
            this.clmWordValue = new PortalBuilder.Actions.ActionWordConfigGrid();
            this.txtWordDocument = new System.Windows.Forms.TextBox();
            this.lblSelectWord = new PortalBuilder.IDEControls.oXMultilangLabel();
            this.btnBrowseWord = new PortalBuilder.IDEControls.RibbonMenuButton();
            this.oXMultilangLabel1 = new PortalBuilder.IDEControls.oXMultilangLabel();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.actionWordConfigGrid1 = new PortalBuilder.Actions.ActionWordConfigGrid();
            this.actionWordConfigGrid2 = new PortalBuilder.Actions.ActionWordConfigGrid();
            this.oXMultilangLabel2 = new PortalBuilder.IDEControls.oXMultilangLabel();
            this.cmbReportFile = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.fieldValueGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // fieldValueGrid
            // 
            this.fieldValueGrid.AllowUserToAddRows = false;
            this.fieldValueGrid.AllowUserToDeleteRows = false;
            this.fieldValueGrid.AllowUserToOrderColumns = true;
            this.fieldValueGrid.AllowUserToResizeRows = false;
            this.fieldValueGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.fieldValueGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.fieldValueGrid.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.fieldValueGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.fieldValueGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmControlID,
            this.clmWordValue});
            this.fieldValueGrid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnKeystroke;
            this.fieldValueGrid.Enabled = false;
            this.fieldValueGrid.Location = new System.Drawing.Point(21, 77);
            this.fieldValueGrid.Name = "fieldValueGrid";
            this.fieldValueGrid.RowHeadersVisible = false;
            this.fieldValueGrid.Size = new System.Drawing.Size(402, 330);
            this.fieldValueGrid.TabIndex = 2;
            // 
            // clmControlID
            // 
            this.clmControlID.HeaderText = "Control ID";
            this.clmControlID.Name = "clmControlID";
            // 
            // clmWordValue
            // 
            this.clmWordValue.HeaderText = "Word Value";
            this.clmWordValue.Name = "clmWordValue";
            // 
            // txtWordDocument
            // 
            this.txtWordDocument.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtWordDocument.Location = new System.Drawing.Point(21, 27);
            this.txtWordDocument.Name = "txtWordDocument";
            this.txtWordDocument.ReadOnly = true;
            this.txtWordDocument.Size = new System.Drawing.Size(368, 20);
            this.txtWordDocument.TabIndex = 3;
            // 
            // lblSelectWord
            // 
            this.lblSelectWord.AutoSize = true;
            this.lblSelectWord.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblSelectWord.Location = new System.Drawing.Point(18, 8);
            this.lblSelectWord.Name = "lblSelectWord";
            this.lblSelectWord.Size = new System.Drawing.Size(138, 13);
            this.lblSelectWord.STR_ID = "STR_BROWSE_WORD";
            this.lblSelectWord.TabIndex = 4;
            this.lblSelectWord.Text = "STR_BROWSE_WORD";
            // 
            // btnBrowseWord
            // 
            this.btnBrowseWord.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowseWord.Arrow = PortalBuilder.IDEControls.RibbonMenuButton.e_arrow.None;
            this.btnBrowseWord.BackColor = System.Drawing.Color.Transparent;
            this.btnBrowseWord.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
            this.btnBrowseWord.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
            this.btnBrowseWord.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this.btnBrowseWord.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this.btnBrowseWord.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnBrowseWord.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.btnBrowseWord.FadingSpeed = 35;
            this.btnBrowseWord.FlatAppearance.BorderSize = 0;
            this.btnBrowseWord.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBrowseWord.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnBrowseWord.ForeColor = System.Drawing.Color.MidnightBlue;
            this.btnBrowseWord.GroupPos = PortalBuilder.IDEControls.RibbonMenuButton.e_groupPos.None;
            this.btnBrowseWord.ImageLocation = PortalBuilder.IDEControls.RibbonMenuButton.e_imagelocation.None;
            this.btnBrowseWord.ImageOffset = 2;
            this.btnBrowseWord.IsPressed = false;
            this.btnBrowseWord.KeepPress = false;
            this.btnBrowseWord.Location = new System.Drawing.Point(395, 25);
            this.btnBrowseWord.MaxImageSize = new System.Drawing.Point(0, 0);
            this.btnBrowseWord.MenuPos = new System.Drawing.Point(0, 0);
            this.btnBrowseWord.Name = "btnBrowseWord";
            this.btnBrowseWord.Radius = 6;
            this.btnBrowseWord.ShowBase = PortalBuilder.IDEControls.RibbonMenuButton.e_showbase.Normal;
            this.btnBrowseWord.Size = new System.Drawing.Size(28, 23);
            this.btnBrowseWord.SplitButton = PortalBuilder.IDEControls.RibbonMenuButton.e_splitbutton.None;
            this.btnBrowseWord.SplitDistance = 0;
            this.btnBrowseWord.STR_ID = "";
            this.btnBrowseWord.TabIndex = 5;
            this.btnBrowseWord.Text = "...";
            this.btnBrowseWord.Title = "";
            this.btnBrowseWord.UseVisualStyleBackColor = true;
            this.btnBrowseWord.Click += new System.EventHandler(this.btnBrowseWord_Click);
            // 
            // oXMultilangLabel1
            // 
            this.oXMultilangLabel1.AutoSize = true;
            this.oXMultilangLabel1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.oXMultilangLabel1.Location = new System.Drawing.Point(18, 59);
            this.oXMultilangLabel1.Name = "oXMultilangLabel1";
            this.oXMultilangLabel1.Size = new System.Drawing.Size(195, 13);
            this.oXMultilangLabel1.STR_ID = "STR_MATCH_CONTROL_WORD";
            this.oXMultilangLabel1.TabIndex = 6;
            this.oXMultilangLabel1.Text = "STR_MATCH_CONTROL_WORD";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // actionWordConfigGrid1
            // 
            this.actionWordConfigGrid1.HeaderText = "Control ID";
            this.actionWordConfigGrid1.Name = "actionWordConfigGrid1";
            this.actionWordConfigGrid1.Width = 200;
            // 
            // actionWordConfigGrid2
            // 
            this.actionWordConfigGrid2.HeaderText = "Word Value";
            this.actionWordConfigGrid2.Name = "actionWordConfigGrid2";
            this.actionWordConfigGrid2.Width = 199;
            // 
            // oXMultilangLabel2
            // 
            this.oXMultilangLabel2.AutoSize = true;
            this.oXMultilangLabel2.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.oXMultilangLabel2.Location = new System.Drawing.Point(18, 425);
            this.oXMultilangLabel2.Name = "oXMultilangLabel2";
            this.oXMultilangLabel2.Size = new System.Drawing.Size(185, 13);
            this.oXMultilangLabel2.STR_ID = "STR_REPORT_FILE_COLUMN";
            this.oXMultilangLabel2.TabIndex = 7;
            this.oXMultilangLabel2.Text = "STR_REPORT_FILE_COLUMN";
            // 
            // cmbReportFile
            // 
            this.cmbReportFile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReportFile.Enabled = false;
            this.cmbReportFile.FormattingEnabled = true;
            this.cmbReportFile.Location = new System.Drawing.Point(21, 441);
            this.cmbReportFile.Name = "cmbReportFile";
            this.cmbReportFile.Size = new System.Drawing.Size(192, 21);
            this.cmbReportFile.TabIndex = 8;
            // 
            // frmActionWordConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(215)))));
            this.Controls.Add(this.cmbReportFile);
            this.Controls.Add(this.oXMultilangLabel2);
            this.Controls.Add(this.oXMultilangLabel1);
            this.Controls.Add(this.btnBrowseWord);
            this.Controls.Add(this.lblSelectWord);
            this.Controls.Add(this.txtWordDocument);
            this.Controls.Add(this.fieldValueGrid);
            this.Name = "frmActionWordConfig";
            this.Size = new System.Drawing.Size(440, 483);
            ((System.ComponentModel.ISupportInitialize)(this.fieldValueGrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private DataGridView fieldValueGrid;
        private TextBox txtWordDocument;
        private PortalBuilder.IDEControls.oXMultilangLabel lblSelectWord;
        private PortalBuilder.IDEControls.RibbonMenuButton btnBrowseWord;
        private IDEControls.oXMultilangLabel oXMultilangLabel1;
        /// <summary>
        /// clmControlID and clmWordValue are the grid's columns 0 and 1, and the handlers index
        /// cells by those positions.
        /// </summary>
        private ActionWordConfigGrid clmControlID;
        private ActionWordConfigGrid clmWordValue;
        private OpenFileDialog openFileDialog1;
        private ActionWordConfigGrid actionWordConfigGrid1;
        private ActionWordConfigGrid actionWordConfigGrid2;
        private IDEControls.oXMultilangLabel oXMultilangLabel2;
        private ComboBox cmbReportFile;

        #endregion
    }
}
