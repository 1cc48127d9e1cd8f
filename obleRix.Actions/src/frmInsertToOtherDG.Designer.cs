namespace PortalBuilder.Actions
{
    partial class frmInsertToOtherDG
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
           this.cmbDestinationDG = new System.Windows.Forms.ComboBox();
           this.fieldValueGrid = new System.Windows.Forms.DataGridView();
           this.Fields = new System.Windows.Forms.DataGridViewTextBoxColumn();
           this.Values = new obleRix.SetRowValuesAction.CConfigGridColumn();
           this.oXMultilangLabel1 = new PortalBuilder.IDEControls.oXMultilangLabel();
           ((System.ComponentModel.ISupportInitialize)(this.fieldValueGrid)).BeginInit();
           this.SuspendLayout();
           // 
           // cmbDestinationDG
           // 
           this.cmbDestinationDG.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
           this.cmbDestinationDG.FormattingEnabled = true;
           this.cmbDestinationDG.Location = new System.Drawing.Point(13, 31);
           this.cmbDestinationDG.Name = "cmbDestinationDG";
           this.cmbDestinationDG.Size = new System.Drawing.Size(267, 21);
           this.cmbDestinationDG.TabIndex = 0;
           this.cmbDestinationDG.SelectedIndexChanged += new System.EventHandler(this.cmbDestinationDG_SelectedIndexChanged);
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
            this.Fields,
            this.Values});
           this.fieldValueGrid.Location = new System.Drawing.Point(0, 58);
           this.fieldValueGrid.Name = "fieldValueGrid";
           this.fieldValueGrid.RowHeadersVisible = false;
           this.fieldValueGrid.Size = new System.Drawing.Size(293, 385);
           this.fieldValueGrid.TabIndex = 1;
           // 
           // Fields
           // 
           this.Fields.HeaderText = "STR_DESTINATION_FIELDS";
           this.Fields.Name = "Fields";
           this.Fields.ReadOnly = true;
           // 
           // Values
           // 
           this.Values.HeaderText = "STR_FIELD_VALUES";
           this.Values.Name = "Values";
           this.Values.Resizable = System.Windows.Forms.DataGridViewTriState.True;
           this.Values.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
           // 
           // oXMultilangLabel1
           // 
           this.oXMultilangLabel1.AutoSize = true;
           this.oXMultilangLabel1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
           this.oXMultilangLabel1.Location = new System.Drawing.Point(13, 12);
           this.oXMultilangLabel1.Name = "oXMultilangLabel1";
           this.oXMultilangLabel1.Size = new System.Drawing.Size(162, 13);
           this.oXMultilangLabel1.STR_ID = "STR_INSERT_OTHER_DG";
           this.oXMultilangLabel1.TabIndex = 2;
           this.oXMultilangLabel1.Text = "STR_INSERT_OTHER_DG";
           // 
           // frmInsertToOtherDG
           // 
           this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
           this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
           this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(215)))));
           this.Controls.Add(this.oXMultilangLabel1);
           this.Controls.Add(this.fieldValueGrid);
           this.Controls.Add(this.cmbDestinationDG);
           this.Name = "frmInsertToOtherDG";
           this.Size = new System.Drawing.Size(292, 446);
           this.Load += new System.EventHandler(this.frmInsertToOtherDG_Load);
           ((System.ComponentModel.ISupportInitialize)(this.fieldValueGrid)).EndInit();
           this.ResumeLayout(false);
           this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.ComboBox cmbDestinationDG;
        private System.Windows.Forms.DataGridView fieldValueGrid;
        private PortalBuilder.IDEControls.oXMultilangLabel oXMultilangLabel1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Fields;
        private obleRix.SetRowValuesAction.CConfigGridColumn Values;
    }
}
