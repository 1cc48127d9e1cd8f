namespace PortalBuilder.PortalInstaler
{
    partial class ucFinished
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

        private void InitializeComponent()
        {
            this.chkStartApplication = new obleRix.IDEControls.oXMultilangCheckBox();
            this.SuspendLayout();
            // 
            // chkStartApplication
            // 
            this.chkStartApplication.AutoSize = true;
            this.chkStartApplication.Checked = true;
            this.chkStartApplication.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkStartApplication.Location = new System.Drawing.Point(47, 146);
            this.chkStartApplication.Name = "chkStartApplication";
            this.chkStartApplication.Size = new System.Drawing.Size(251, 17);
            this.chkStartApplication.STR_ID = "STR_START_INSTALLED_APPLICATION";
            this.chkStartApplication.TabIndex = 0;
            this.chkStartApplication.Text = "STR_START_INSTALLED_APPLICATION";
            this.chkStartApplication.UseVisualStyleBackColor = true;
            // 
            // ucFinished
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(215)))));
            this.Controls.Add(this.chkStartApplication);
            this.Name = "ucFinished";
            this.Controls.SetChildIndex(this.chkStartApplication, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private obleRix.IDEControls.oXMultilangCheckBox chkStartApplication;
    }
}
