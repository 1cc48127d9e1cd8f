namespace PortalBuilder.PortalDialogs.PageName
{
    partial class DialogNewPageName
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
            this.txtName = new System.Windows.Forms.TextBox();
            this.oXMultilangLabel1 = new PortalBuilder.IDEControls.oXMultilangLabel();
            this.SuspendLayout();
            // 
            // txtName
            // 
            this.txtName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtName.Location = new System.Drawing.Point(3, 19);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(434, 21);
            this.txtName.TabIndex = 5;
            // 
            // oXMultilangLabel1
            // 
            this.oXMultilangLabel1.AutoSize = true;
            this.oXMultilangLabel1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.oXMultilangLabel1.Location = new System.Drawing.Point(0, 3);
            this.oXMultilangLabel1.Name = "oXMultilangLabel1";
            this.oXMultilangLabel1.Size = new System.Drawing.Size(172, 13);
            this.oXMultilangLabel1.STR_ID = "STR_SELECT_PAGE_NAME";
            this.oXMultilangLabel1.TabIndex = 4;
            this.oXMultilangLabel1.Text = "STR_SELECT_PAGE_NAME";
            // 
            // DialogNewPageName
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(215)))));
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.oXMultilangLabel1);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Name = "DialogNewPageName";
            this.Size = new System.Drawing.Size(441, 46);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtName;
        private PortalBuilder.IDEControls.oXMultilangLabel oXMultilangLabel1;
    }
}
