namespace PortalBuilder.PortalInstaler
{
    partial class ucSMTP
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
            this.pnlLDAP = new System.Windows.Forms.Panel();
            this.txtLSMTPUserPassword = new System.Windows.Forms.TextBox();
            this.oXMultilangLabel3 = new PortalBuilder.IDEControls.oXMultilangLabel();
            this.txtSMTPUser = new System.Windows.Forms.TextBox();
            this.oXMultilangLabel2 = new PortalBuilder.IDEControls.oXMultilangLabel();
            this.txtSMTPHostPort = new System.Windows.Forms.TextBox();
            this.oXMultilangLabel4 = new PortalBuilder.IDEControls.oXMultilangLabel();
            this.txtSMTPHost = new System.Windows.Forms.TextBox();
            this.oXMultilangLabel1 = new PortalBuilder.IDEControls.oXMultilangLabel();
            this.oXMultilangLabel5 = new PortalBuilder.IDEControls.oXMultilangLabel();
            this.txtLSMTPUserPasswordConfirm = new System.Windows.Forms.TextBox();
            this.pnlLDAP.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlLDAP
            // 
            this.pnlLDAP.Controls.Add(this.txtLSMTPUserPasswordConfirm);
            this.pnlLDAP.Controls.Add(this.oXMultilangLabel5);
            this.pnlLDAP.Controls.Add(this.txtLSMTPUserPassword);
            this.pnlLDAP.Controls.Add(this.oXMultilangLabel3);
            this.pnlLDAP.Controls.Add(this.txtSMTPUser);
            this.pnlLDAP.Controls.Add(this.oXMultilangLabel2);
            this.pnlLDAP.Controls.Add(this.txtSMTPHostPort);
            this.pnlLDAP.Controls.Add(this.oXMultilangLabel4);
            this.pnlLDAP.Controls.Add(this.txtSMTPHost);
            this.pnlLDAP.Controls.Add(this.oXMultilangLabel1);
            this.pnlLDAP.Location = new System.Drawing.Point(0, 53);
            this.pnlLDAP.Name = "pnlLDAP";
            this.pnlLDAP.Size = new System.Drawing.Size(397, 213);
            this.pnlLDAP.TabIndex = 1;
            // 
            // txtLSMTPUserPassword
            // 
            this.txtLSMTPUserPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLSMTPUserPassword.Location = new System.Drawing.Point(171, 87);
            this.txtLSMTPUserPassword.Name = "txtLSMTPUserPassword";
            this.txtLSMTPUserPassword.PasswordChar = '*';
            this.txtLSMTPUserPassword.Size = new System.Drawing.Size(223, 21);
            this.txtLSMTPUserPassword.TabIndex = 1;
            this.txtLSMTPUserPassword.TextChanged += new System.EventHandler(this.txtSMTPHost_TextChanged);
            // 
            // oXMultilangLabel3
            // 
            this.oXMultilangLabel3.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.oXMultilangLabel3.Location = new System.Drawing.Point(13, 87);
            this.oXMultilangLabel3.Name = "oXMultilangLabel3";
            this.oXMultilangLabel3.Size = new System.Drawing.Size(152, 23);
            this.oXMultilangLabel3.STR_ID = "STR_SMTPUserPassword";
            this.oXMultilangLabel3.TabIndex = 0;
            this.oXMultilangLabel3.Text = "STR_SMTPUserPassword";
            this.oXMultilangLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtSMTPUser
            // 
            this.txtSMTPUser.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSMTPUser.Location = new System.Drawing.Point(171, 60);
            this.txtSMTPUser.Name = "txtSMTPUser";
            this.txtSMTPUser.Size = new System.Drawing.Size(223, 21);
            this.txtSMTPUser.TabIndex = 1;
            this.txtSMTPUser.TextChanged += new System.EventHandler(this.txtSMTPHost_TextChanged);
            // 
            // oXMultilangLabel2
            // 
            this.oXMultilangLabel2.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.oXMultilangLabel2.Location = new System.Drawing.Point(13, 60);
            this.oXMultilangLabel2.Name = "oXMultilangLabel2";
            this.oXMultilangLabel2.Size = new System.Drawing.Size(152, 23);
            this.oXMultilangLabel2.STR_ID = "STR_SMTPUser";
            this.oXMultilangLabel2.TabIndex = 0;
            this.oXMultilangLabel2.Text = "STR_SMTPUser";
            this.oXMultilangLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtSMTPHostPort
            // 
            this.txtSMTPHostPort.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSMTPHostPort.Location = new System.Drawing.Point(171, 32);
            this.txtSMTPHostPort.Name = "txtSMTPHostPort";
            this.txtSMTPHostPort.Size = new System.Drawing.Size(223, 21);
            this.txtSMTPHostPort.TabIndex = 1;
            this.txtSMTPHostPort.TextChanged += new System.EventHandler(this.txtSMTPHost_TextChanged);
            // 
            // oXMultilangLabel4
            // 
            this.oXMultilangLabel4.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.oXMultilangLabel4.Location = new System.Drawing.Point(13, 32);
            this.oXMultilangLabel4.Name = "oXMultilangLabel4";
            this.oXMultilangLabel4.Size = new System.Drawing.Size(152, 23);
            this.oXMultilangLabel4.STR_ID = "STR_SMPTHostPort";
            this.oXMultilangLabel4.TabIndex = 0;
            this.oXMultilangLabel4.Text = "STR_SMPTHostPort";
            this.oXMultilangLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtSMTPHost
            // 
            this.txtSMTPHost.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSMTPHost.Location = new System.Drawing.Point(171, 5);
            this.txtSMTPHost.Name = "txtSMTPHost";
            this.txtSMTPHost.Size = new System.Drawing.Size(223, 21);
            this.txtSMTPHost.TabIndex = 1;
            this.txtSMTPHost.TextChanged += new System.EventHandler(this.txtSMTPHost_TextChanged);
            // 
            // oXMultilangLabel1
            // 
            this.oXMultilangLabel1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.oXMultilangLabel1.Location = new System.Drawing.Point(13, 5);
            this.oXMultilangLabel1.Name = "oXMultilangLabel1";
            this.oXMultilangLabel1.Size = new System.Drawing.Size(152, 23);
            this.oXMultilangLabel1.STR_ID = "STR_SMTPHost";
            this.oXMultilangLabel1.TabIndex = 0;
            this.oXMultilangLabel1.Text = "STR_SMTPHost";
            this.oXMultilangLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // oXMultilangLabel5
            // 
            this.oXMultilangLabel5.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.oXMultilangLabel5.Location = new System.Drawing.Point(13, 114);
            this.oXMultilangLabel5.Name = "oXMultilangLabel5";
            this.oXMultilangLabel5.Size = new System.Drawing.Size(152, 23);
            this.oXMultilangLabel5.STR_ID = "STR_SMTPConfirmPassword";
            this.oXMultilangLabel5.TabIndex = 0;
            this.oXMultilangLabel5.Text = "STR_SMTPConfirmPassword";
            this.oXMultilangLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtLSMTPUserPasswordConfirm
            // 
            this.txtLSMTPUserPasswordConfirm.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLSMTPUserPasswordConfirm.Location = new System.Drawing.Point(171, 114);
            this.txtLSMTPUserPasswordConfirm.Name = "txtLSMTPUserPasswordConfirm";
            this.txtLSMTPUserPasswordConfirm.PasswordChar = '*';
            this.txtLSMTPUserPasswordConfirm.Size = new System.Drawing.Size(223, 21);
            this.txtLSMTPUserPasswordConfirm.TabIndex = 1;
            this.txtLSMTPUserPasswordConfirm.TextChanged += new System.EventHandler(this.txtSMTPHost_TextChanged);
            // 
            // ucSMTP
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(215)))));
            this.Controls.Add(this.pnlLDAP);
            this.Name = "ucSMTP";
            this.Controls.SetChildIndex(this.pnlLDAP, 0);
            this.pnlLDAP.ResumeLayout(false);
            this.pnlLDAP.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel pnlLDAP;
        private PortalBuilder.IDEControls.oXMultilangLabel oXMultilangLabel1;
        private System.Windows.Forms.TextBox txtLSMTPUserPassword;
        private PortalBuilder.IDEControls.oXMultilangLabel oXMultilangLabel3;
        private System.Windows.Forms.TextBox txtSMTPUser;
        private PortalBuilder.IDEControls.oXMultilangLabel oXMultilangLabel2;
        private System.Windows.Forms.TextBox txtSMTPHost;
        private System.Windows.Forms.TextBox txtSMTPHostPort;
        private PortalBuilder.IDEControls.oXMultilangLabel oXMultilangLabel4;
        private System.Windows.Forms.TextBox txtLSMTPUserPasswordConfirm;
        private PortalBuilder.IDEControls.oXMultilangLabel oXMultilangLabel5;
    }
}
