namespace PortalBuilder.PortalDialogs.SelectDataGroup
{
    partial class FrmDataGroup
    {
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

        #region Codice generato da Progettazione componenti

        /// <summary> 
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare 
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlComannds = new System.Windows.Forms.Panel();
            this.btnNewDataGroup = new PortalBuilder.IDEControls.CommandButton();
            this.pnlList = new System.Windows.Forms.Panel();
            this.chkShowSystemDG = new obleRix.IDEControls.oXMultilangCheckBox();
            this.pnlComannds.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlComannds
            // 
            this.pnlComannds.Controls.Add(this.btnNewDataGroup);
            this.pnlComannds.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlComannds.Location = new System.Drawing.Point(5, 5);
            this.pnlComannds.Name = "pnlComannds";
            this.pnlComannds.Padding = new System.Windows.Forms.Padding(3);
            this.pnlComannds.Size = new System.Drawing.Size(140, 30);
            this.pnlComannds.TabIndex = 0;
            // 
            // btnNewDataGroup
            // 
            this.btnNewDataGroup.BackgroundImage = global::PortalBuilder.PortalDialogs.Properties.Resources.table;
            this.btnNewDataGroup.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnNewDataGroup.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnNewDataGroup.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnNewDataGroup.Image = global::PortalBuilder.PortalDialogs.Properties.Resources.table;
            this.btnNewDataGroup.Location = new System.Drawing.Point(3, 3);
            this.btnNewDataGroup.Name = "btnNewDataGroup";
            this.btnNewDataGroup.Padding = new System.Windows.Forms.Padding(2);
            this.btnNewDataGroup.Size = new System.Drawing.Size(25, 24);
            this.btnNewDataGroup.TabIndex = 0;
            this.btnNewDataGroup.ToolTip_STR_ID = "";
            this.btnNewDataGroup.Click += new System.EventHandler(this.btnNewDataGroup_Click);
            // 
            // pnlList
            // 
            this.pnlList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlList.Location = new System.Drawing.Point(5, 35);
            this.pnlList.Name = "pnlList";
            this.pnlList.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.pnlList.Size = new System.Drawing.Size(140, 93);
            this.pnlList.TabIndex = 1;
            // 
            // chkShowSystemDG
            // 
            this.chkShowSystemDG.AutoSize = true;
            this.chkShowSystemDG.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.chkShowSystemDG.Location = new System.Drawing.Point(5, 128);
            this.chkShowSystemDG.Name = "chkShowSystemDG";
            this.chkShowSystemDG.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.chkShowSystemDG.Size = new System.Drawing.Size(140, 22);
            this.chkShowSystemDG.STR_ID = "STR_Show_InternalDataGroups";
            this.chkShowSystemDG.TabIndex = 2;
            this.chkShowSystemDG.Text = "STR_Show_InternalDataGroups";
            this.chkShowSystemDG.UseVisualStyleBackColor = true;
            this.chkShowSystemDG.CheckedChanged += new System.EventHandler(this.chkShowSystemDG_CheckedChanged);
            // 
            // FrmDataGroup
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(215)))));
            this.Controls.Add(this.pnlList);
            this.Controls.Add(this.chkShowSystemDG);
            this.Controls.Add(this.pnlComannds);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Name = "FrmDataGroup";
            this.Padding = new System.Windows.Forms.Padding(5, 5, 5, 0);
            this.pnlComannds.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel pnlComannds;
        private System.Windows.Forms.Panel pnlList;
        private PortalBuilder.IDEControls.CommandButton btnNewDataGroup;
        private obleRix.IDEControls.oXMultilangCheckBox chkShowSystemDG;
        private DataGroupListBox m_DataGroups;
    }
}
