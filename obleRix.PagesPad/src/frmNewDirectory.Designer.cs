namespace PortalBuilder.PagesPad
{
    partial class frmNewDirectory
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.txtName = new System.Windows.Forms.TextBox();
            this.oXMultilangLabel1 = new PortalBuilder.IDEControls.oXMultilangLabel();
            this.SuspendLayout();
            // 
            // txtName
            // 
            this.txtName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtName.Location = new System.Drawing.Point(20, 30);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(278, 20);
            this.txtName.TabIndex = 0;
            // 
            // oXMultilangLabel1
            // 
            this.oXMultilangLabel1.AutoSize = true;
            this.oXMultilangLabel1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.oXMultilangLabel1.Location = new System.Drawing.Point(17, 11);
            this.oXMultilangLabel1.Name = "oXMultilangLabel1";
            this.oXMultilangLabel1.Size = new System.Drawing.Size(155, 13);
            this.oXMultilangLabel1.STR_ID = "STR_ENTER_DIR_NAME";
            this.oXMultilangLabel1.TabIndex = 1;
            this.oXMultilangLabel1.Text = "STR_ENTER_DIR_NAME";
            // 
            // frmNewDirectory
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.oXMultilangLabel1);
            this.Controls.Add(this.txtName);
            this.Name = "frmNewDirectory";
            this.Size = new System.Drawing.Size(317, 67);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TextBox txtName;
        private PortalBuilder.IDEControls.oXMultilangLabel oXMultilangLabel1;
    }
}
