namespace PortalBuilder.PortalInstaler
{
    partial class ucInstaller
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
            this.pnlImages = new System.Windows.Forms.Panel();
            this.pnlInstallTab = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // pnlImages
            // 
            this.pnlImages.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(126)))), ((int)(((byte)(182)))));
            this.pnlImages.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlImages.Location = new System.Drawing.Point(0, 0);
            this.pnlImages.Name = "pnlImages";
            this.pnlImages.Padding = new System.Windows.Forms.Padding(5, 60, 0, 0);
            this.pnlImages.Size = new System.Drawing.Size(50, 350);
            this.pnlImages.TabIndex = 0;
            // 
            // pnlInstallTab
            // 
            this.pnlInstallTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlInstallTab.Location = new System.Drawing.Point(50, 0);
            this.pnlInstallTab.Name = "pnlInstallTab";
            this.pnlInstallTab.Size = new System.Drawing.Size(372, 350);
            this.pnlInstallTab.TabIndex = 1;
            // 
            // ucInstaller
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(215)))));
            this.Controls.Add(this.pnlInstallTab);
            this.Controls.Add(this.pnlImages);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Name = "ucInstaller";
            this.Size = new System.Drawing.Size(422, 350);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel pnlImages;
        private System.Windows.Forms.Panel pnlInstallTab;
    }
}
