namespace PortalBuilder.PortalDialogs.ExternalDGProvider
{
    partial class ExternalDGProviderDialog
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.lstProvider = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // lstProvider
            // 
            this.lstProvider.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstProvider.FormattingEnabled = true;
            this.lstProvider.Location = new System.Drawing.Point(0, 0);
            this.lstProvider.Name = "lstProvider";
            this.lstProvider.Size = new System.Drawing.Size(150, 147);
            this.lstProvider.TabIndex = 0;
            // 
            // ExternalDGProviderDialog
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(215)))));
            this.Controls.Add(this.lstProvider);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Name = "ExternalDGProviderDialog";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListBox lstProvider;
    }
}
