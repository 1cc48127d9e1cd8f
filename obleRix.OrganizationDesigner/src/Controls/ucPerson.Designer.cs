namespace PortalBuilder.OrganizationDesigner.Controls
{
    partial class ucPerson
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

        #region Vom Komponenten-Designer generierter Code

        private void InitializeComponent()
        {
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.oXMultilangLabel5 = new PortalBuilder.IDEControls.oXMultilangLabel();
            this.txtAddress = new System.Windows.Forms.TextBox();
            this.oXMultilangLabel4 = new PortalBuilder.IDEControls.oXMultilangLabel();
            this.txtTitle = new System.Windows.Forms.TextBox();
            this.oXMultilangLabel3 = new PortalBuilder.IDEControls.oXMultilangLabel();
            this.txtLastName = new System.Windows.Forms.TextBox();
            this.oXMultilangLabel2 = new PortalBuilder.IDEControls.oXMultilangLabel();
            this.txtFirstName = new System.Windows.Forms.TextBox();
            this.oXMultilangLabel1 = new PortalBuilder.IDEControls.oXMultilangLabel();
            this.lblTitle = new PortalBuilder.IDEControls.oXMultilangLabel();
            this.SuspendLayout();
            // 
            // txtEmail
            // 
            this.txtEmail.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtEmail.Location = new System.Drawing.Point(95, 156);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(407, 20);
            this.txtEmail.TabIndex = 29;
            this.txtEmail.TextChanged += new System.EventHandler(this.txtEmail_TextChanged);
            // 
            // oXMultilangLabel5
            // 
            this.oXMultilangLabel5.AutoSize = true;
            this.oXMultilangLabel5.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.oXMultilangLabel5.Location = new System.Drawing.Point(12, 159);
            this.oXMultilangLabel5.Name = "oXMultilangLabel5";
            this.oXMultilangLabel5.Size = new System.Drawing.Size(126, 13);
            this.oXMultilangLabel5.STR_ID = "STR_PERSON_EMAIL";
            this.oXMultilangLabel5.TabIndex = 32;
            this.oXMultilangLabel5.Text = "STR_PERSON_EMAIL";
            // 
            // txtAddress
            // 
            this.txtAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAddress.Location = new System.Drawing.Point(95, 130);
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Size = new System.Drawing.Size(407, 20);
            this.txtAddress.TabIndex = 27;
            this.txtAddress.TextChanged += new System.EventHandler(this.txtAddress_TextChanged);
            // 
            // oXMultilangLabel4
            // 
            this.oXMultilangLabel4.AutoSize = true;
            this.oXMultilangLabel4.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.oXMultilangLabel4.Location = new System.Drawing.Point(12, 133);
            this.oXMultilangLabel4.Name = "oXMultilangLabel4";
            this.oXMultilangLabel4.Size = new System.Drawing.Size(148, 13);
            this.oXMultilangLabel4.STR_ID = "STR_PERSON_ADDRESS";
            this.oXMultilangLabel4.TabIndex = 31;
            this.oXMultilangLabel4.Text = "STR_PERSON_ADDRESS";
            // 
            // txtTitle
            // 
            this.txtTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTitle.Location = new System.Drawing.Point(95, 104);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new System.Drawing.Size(407, 20);
            this.txtTitle.TabIndex = 26;
            this.txtTitle.TextChanged += new System.EventHandler(this.txtTitle_TextChanged);
            // 
            // oXMultilangLabel3
            // 
            this.oXMultilangLabel3.AutoSize = true;
            this.oXMultilangLabel3.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.oXMultilangLabel3.Location = new System.Drawing.Point(12, 107);
            this.oXMultilangLabel3.Name = "oXMultilangLabel3";
            this.oXMultilangLabel3.Size = new System.Drawing.Size(123, 13);
            this.oXMultilangLabel3.STR_ID = "STR_PERSON_TITLE";
            this.oXMultilangLabel3.TabIndex = 30;
            this.oXMultilangLabel3.Text = "STR_PERSON_TITLE";
            // 
            // txtLastName
            // 
            this.txtLastName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLastName.Location = new System.Drawing.Point(95, 78);
            this.txtLastName.Name = "txtLastName";
            this.txtLastName.Size = new System.Drawing.Size(407, 20);
            this.txtLastName.TabIndex = 24;
            this.txtLastName.TextChanged += new System.EventHandler(this.txtLastName_TextChanged);
            // 
            // oXMultilangLabel2
            // 
            this.oXMultilangLabel2.AutoSize = true;
            this.oXMultilangLabel2.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.oXMultilangLabel2.Location = new System.Drawing.Point(12, 81);
            this.oXMultilangLabel2.Name = "oXMultilangLabel2";
            this.oXMultilangLabel2.Size = new System.Drawing.Size(152, 13);
            this.oXMultilangLabel2.STR_ID = "STR_PERSON_LASTNAME";
            this.oXMultilangLabel2.TabIndex = 28;
            this.oXMultilangLabel2.Text = "STR_PERSON_LASTNAME";
            // 
            // txtFirstName
            // 
            this.txtFirstName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFirstName.Location = new System.Drawing.Point(95, 52);
            this.txtFirstName.Name = "txtFirstName";
            this.txtFirstName.Size = new System.Drawing.Size(407, 20);
            this.txtFirstName.TabIndex = 23;
            this.txtFirstName.TextChanged += new System.EventHandler(this.txtFirstName_TextChanged);
            // 
            // oXMultilangLabel1
            // 
            this.oXMultilangLabel1.AutoSize = true;
            this.oXMultilangLabel1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.oXMultilangLabel1.Location = new System.Drawing.Point(12, 55);
            this.oXMultilangLabel1.Name = "oXMultilangLabel1";
            this.oXMultilangLabel1.Size = new System.Drawing.Size(157, 13);
            this.oXMultilangLabel1.STR_ID = "STR_PERSON_FIRSTNAME";
            this.oXMultilangLabel1.TabIndex = 25;
            this.oXMultilangLabel1.Text = "STR_PERSON_FIRSTNAME";
            // 
            // lblTitle
            // 
            this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTitle.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(520, 18);
            this.lblTitle.STR_ID = "";
            this.lblTitle.TabIndex = 73;
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ucPerson
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(215)))));
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.txtEmail);
            this.Controls.Add(this.oXMultilangLabel5);
            this.Controls.Add(this.txtAddress);
            this.Controls.Add(this.oXMultilangLabel4);
            this.Controls.Add(this.txtTitle);
            this.Controls.Add(this.oXMultilangLabel3);
            this.Controls.Add(this.txtLastName);
            this.Controls.Add(this.oXMultilangLabel2);
            this.Controls.Add(this.txtFirstName);
            this.Controls.Add(this.oXMultilangLabel1);
            this.Name = "ucPerson";
            this.Size = new System.Drawing.Size(520, 222);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtEmail;
        private PortalBuilder.IDEControls.oXMultilangLabel oXMultilangLabel5;
        private System.Windows.Forms.TextBox txtAddress;
        private PortalBuilder.IDEControls.oXMultilangLabel oXMultilangLabel4;
        private System.Windows.Forms.TextBox txtTitle;
        private PortalBuilder.IDEControls.oXMultilangLabel oXMultilangLabel3;
        private System.Windows.Forms.TextBox txtLastName;
        private PortalBuilder.IDEControls.oXMultilangLabel oXMultilangLabel2;
        private System.Windows.Forms.TextBox txtFirstName;
        private PortalBuilder.IDEControls.oXMultilangLabel oXMultilangLabel1;
        private PortalBuilder.IDEControls.oXMultilangLabel lblTitle;
    }
}
