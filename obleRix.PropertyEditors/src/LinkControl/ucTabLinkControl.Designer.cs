namespace PortalBuilder.PropertyEditors.LinkControl
{
    partial class ucTabLinkControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.oXMultilangLabel2 = new PortalBuilder.IDEControls.oXMultilangLabel();
            this.oXMultilangLabel1 = new PortalBuilder.IDEControls.oXMultilangLabel();
            this.chkOpenInNewWindow = new System.Windows.Forms.CheckBox();
            this.oXMultilangLabel3 = new PortalBuilder.IDEControls.oXMultilangLabel();
            this.cmbLinkType = new System.Windows.Forms.ComboBox();
            this.cmbTarget = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // oXMultilangLabel2
            // 
            this.oXMultilangLabel2.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.oXMultilangLabel2.Location = new System.Drawing.Point(13, 2);
            this.oXMultilangLabel2.Name = "oXMultilangLabel2";
            this.oXMultilangLabel2.Size = new System.Drawing.Size(222, 21);
            this.oXMultilangLabel2.STR_ID = "STR_LINK";
            this.oXMultilangLabel2.TabIndex = 4;
            this.oXMultilangLabel2.Text = "STR_LINK";
            this.oXMultilangLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // oXMultilangLabel1
            // 
            this.oXMultilangLabel1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.oXMultilangLabel1.Location = new System.Drawing.Point(13, 34);
            this.oXMultilangLabel1.Name = "oXMultilangLabel1";
            this.oXMultilangLabel1.Size = new System.Drawing.Size(222, 21);
            this.oXMultilangLabel1.STR_ID = "STR_OPEN_IN_NEW_WINDOW";
            this.oXMultilangLabel1.TabIndex = 4;
            this.oXMultilangLabel1.Text = "STR_OPEN_IN_NEW_WINDOW";
            this.oXMultilangLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkOpenInNewWindow
            // 
            this.chkOpenInNewWindow.AutoSize = true;
            this.chkOpenInNewWindow.Location = new System.Drawing.Point(242, 37);
            this.chkOpenInNewWindow.Name = "chkOpenInNewWindow";
            this.chkOpenInNewWindow.Size = new System.Drawing.Size(15, 14);
            this.chkOpenInNewWindow.TabIndex = 6;
            this.chkOpenInNewWindow.UseVisualStyleBackColor = true;
            // 
            // oXMultilangLabel3
            // 
            this.oXMultilangLabel3.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.oXMultilangLabel3.Location = new System.Drawing.Point(13, 57);
            this.oXMultilangLabel3.Name = "oXMultilangLabel3";
            this.oXMultilangLabel3.Size = new System.Drawing.Size(222, 21);
            this.oXMultilangLabel3.STR_ID = "STR_LINK";
            this.oXMultilangLabel3.TabIndex = 4;
            this.oXMultilangLabel3.Text = "STR_LINK";
            this.oXMultilangLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbLinkType
            // 
            this.cmbLinkType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbLinkType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLinkType.FormattingEnabled = true;
            this.cmbLinkType.Location = new System.Drawing.Point(242, 1);
            this.cmbLinkType.Name = "cmbLinkType";
            this.cmbLinkType.Size = new System.Drawing.Size(737, 21);
            this.cmbLinkType.TabIndex = 7;
            // 
            // cmbTarget
            // 
            this.cmbTarget.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbTarget.FormattingEnabled = true;
            this.cmbTarget.Location = new System.Drawing.Point(241, 58);
            this.cmbTarget.Name = "cmbTarget";
            this.cmbTarget.Size = new System.Drawing.Size(737, 21);
            this.cmbTarget.TabIndex = 7;
            // 
            // ucTabLinkControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(215)))));
            this.Controls.Add(this.cmbTarget);
            this.Controls.Add(this.cmbLinkType);
            this.Controls.Add(this.chkOpenInNewWindow);
            this.Controls.Add(this.oXMultilangLabel3);
            this.Controls.Add(this.oXMultilangLabel1);
            this.Controls.Add(this.oXMultilangLabel2);
            this.Name = "ucTabLinkControl";
            this.Size = new System.Drawing.Size(982, 852);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private IDEControls.oXMultilangLabel oXMultilangLabel2;
        private IDEControls.oXMultilangLabel oXMultilangLabel1;
        private System.Windows.Forms.CheckBox chkOpenInNewWindow;
        private IDEControls.oXMultilangLabel oXMultilangLabel3;
        private System.Windows.Forms.ComboBox cmbLinkType;
        private System.Windows.Forms.ComboBox cmbTarget;


    }
}
