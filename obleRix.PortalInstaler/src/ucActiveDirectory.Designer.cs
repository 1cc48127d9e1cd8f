namespace PortalBuilder.PortalInstaler
{
    partial class ucActiveDirectory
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
            this.chkUseLDAP = new obleRix.IDEControls.oXMultilangCheckBox();
            this.oXMultilangLabel1 = new PortalBuilder.IDEControls.oXMultilangLabel();
            this.txtLDAPServer = new System.Windows.Forms.TextBox();
            this.oXMultilangLabel2 = new PortalBuilder.IDEControls.oXMultilangLabel();
            this.txtLDAPUser = new System.Windows.Forms.TextBox();
            this.oXMultilangLabel3 = new PortalBuilder.IDEControls.oXMultilangLabel();
            this.txtLDAPPassword = new System.Windows.Forms.TextBox();
            this.pnlLDAP.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlLDAP
            // 
            this.pnlLDAP.Controls.Add(this.txtLDAPPassword);
            this.pnlLDAP.Controls.Add(this.oXMultilangLabel3);
            this.pnlLDAP.Controls.Add(this.txtLDAPUser);
            this.pnlLDAP.Controls.Add(this.oXMultilangLabel2);
            this.pnlLDAP.Controls.Add(this.txtLDAPServer);
            this.pnlLDAP.Controls.Add(this.oXMultilangLabel1);
            this.pnlLDAP.Enabled = false;
            this.pnlLDAP.Location = new System.Drawing.Point(0, 90);
            this.pnlLDAP.Name = "pnlLDAP";
            this.pnlLDAP.Size = new System.Drawing.Size(397, 176);
            this.pnlLDAP.TabIndex = 1;
            // 
            // chkUseLDAP
            // 
            this.chkUseLDAP.AutoSize = true;
            this.chkUseLDAP.Location = new System.Drawing.Point(13, 67);
            this.chkUseLDAP.Name = "chkUseLDAP";
            this.chkUseLDAP.Size = new System.Drawing.Size(116, 17);
            this.chkUseLDAP.STR_ID = "STR_USE_LDAP";
            this.chkUseLDAP.TabIndex = 2;
            this.chkUseLDAP.Text = "STR_USE_LDAP";
            this.chkUseLDAP.UseVisualStyleBackColor = true;
            this.chkUseLDAP.CheckedChanged += new System.EventHandler(this.chkUseLDAP_CheckedChanged);
            // 
            // oXMultilangLabel1
            // 
            this.oXMultilangLabel1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.oXMultilangLabel1.Location = new System.Drawing.Point(13, 5);
            this.oXMultilangLabel1.Name = "oXMultilangLabel1";
            this.oXMultilangLabel1.Size = new System.Drawing.Size(152, 23);
            this.oXMultilangLabel1.STR_ID = "STR_LDAPServer";
            this.oXMultilangLabel1.TabIndex = 0;
            this.oXMultilangLabel1.Text = "STR_LDAPServer";
            this.oXMultilangLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtLDAPServer
            // 
            this.txtLDAPServer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLDAPServer.Location = new System.Drawing.Point(171, 5);
            this.txtLDAPServer.Name = "txtLDAPServer";
            this.txtLDAPServer.Size = new System.Drawing.Size(223, 21);
            this.txtLDAPServer.TabIndex = 1;
            this.txtLDAPServer.TextChanged += new System.EventHandler(this.txtLDAPServer_TextChanged);
            // 
            // oXMultilangLabel2
            // 
            this.oXMultilangLabel2.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.oXMultilangLabel2.Location = new System.Drawing.Point(13, 32);
            this.oXMultilangLabel2.Name = "oXMultilangLabel2";
            this.oXMultilangLabel2.Size = new System.Drawing.Size(152, 23);
            this.oXMultilangLabel2.STR_ID = "STR_LDAPUser";
            this.oXMultilangLabel2.TabIndex = 0;
            this.oXMultilangLabel2.Text = "STR_LDAPUser";
            this.oXMultilangLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtLDAPUser
            // 
            this.txtLDAPUser.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLDAPUser.Location = new System.Drawing.Point(171, 32);
            this.txtLDAPUser.Name = "txtLDAPUser";
            this.txtLDAPUser.Size = new System.Drawing.Size(223, 21);
            this.txtLDAPUser.TabIndex = 1;
            this.txtLDAPUser.TextChanged += new System.EventHandler(this.txtLDAPServer_TextChanged);
            // 
            // oXMultilangLabel3
            // 
            this.oXMultilangLabel3.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.oXMultilangLabel3.Location = new System.Drawing.Point(13, 59);
            this.oXMultilangLabel3.Name = "oXMultilangLabel3";
            this.oXMultilangLabel3.Size = new System.Drawing.Size(152, 23);
            this.oXMultilangLabel3.STR_ID = "STR_LDAPPassword";
            this.oXMultilangLabel3.TabIndex = 0;
            this.oXMultilangLabel3.Text = "STR_LDAPPassword";
            this.oXMultilangLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtLDAPPassword
            // 
            this.txtLDAPPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLDAPPassword.Location = new System.Drawing.Point(171, 59);
            this.txtLDAPPassword.Name = "txtLDAPPassword";
            this.txtLDAPPassword.Size = new System.Drawing.Size(223, 21);
            this.txtLDAPPassword.TabIndex = 1;
            this.txtLDAPPassword.TextChanged += new System.EventHandler(this.txtLDAPServer_TextChanged);
            // 
            // ucActiveDirectory
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(215)))));
            this.Controls.Add(this.chkUseLDAP);
            this.Controls.Add(this.pnlLDAP);
            this.Name = "ucActiveDirectory";
            this.Controls.SetChildIndex(this.pnlLDAP, 0);
            this.Controls.SetChildIndex(this.chkUseLDAP, 0);
            this.pnlLDAP.ResumeLayout(false);
            this.pnlLDAP.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Panel pnlLDAP;
        private obleRix.IDEControls.oXMultilangCheckBox chkUseLDAP;
        private PortalBuilder.IDEControls.oXMultilangLabel oXMultilangLabel1;
        private System.Windows.Forms.TextBox txtLDAPPassword;
        private PortalBuilder.IDEControls.oXMultilangLabel oXMultilangLabel3;
        private System.Windows.Forms.TextBox txtLDAPUser;
        private PortalBuilder.IDEControls.oXMultilangLabel oXMultilangLabel2;
        private System.Windows.Forms.TextBox txtLDAPServer;
    }
}
