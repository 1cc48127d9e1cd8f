namespace PortalBuilder.PropertyEditors.Base
{
    partial class ucTabGeneral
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
            this.txtModelName = new System.Windows.Forms.TextBox();
            this.txtStrID = new PortalBuilder.IDEControls.TextBoxDropDown();
            this.oXMultilangLabel2 = new PortalBuilder.IDEControls.oXMultilangLabel();
            this.oXMultilangLabel1 = new PortalBuilder.IDEControls.oXMultilangLabel();
            this.oXMultilangLabel3 = new PortalBuilder.IDEControls.oXMultilangLabel();
            this.txtText = new System.Windows.Forms.TextBox();
            this.pnlControlToValidate = new System.Windows.Forms.Panel();
            this.oXMultilangLabel4 = new PortalBuilder.IDEControls.oXMultilangLabel();
            this.txtMandatoryControl = new PortalBuilder.IDEControls.TextBoxDropDown();
            this.pnlExtra = new System.Windows.Forms.Panel();
            this.pnlCreateLabel = new System.Windows.Forms.Panel();
            this.chkCreateLabel = new obleRix.IDEControls.oXMultilangCheckBox();
            this.pnlMarkAsManatory = new System.Windows.Forms.Panel();
            this.chkIsMandatoryField = new System.Windows.Forms.CheckBox();
            this.oXMultilangLabel5 = new PortalBuilder.IDEControls.oXMultilangLabel();
            this.oXMultilangLabel6 = new PortalBuilder.IDEControls.oXMultilangLabel();
            this.pnlControlToValidate.SuspendLayout();
            this.pnlExtra.SuspendLayout();
            this.pnlCreateLabel.SuspendLayout();
            this.pnlMarkAsManatory.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtModelName
            // 
            this.txtModelName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtModelName.Location = new System.Drawing.Point(184, 9);
            this.txtModelName.Name = "txtModelName";
            this.txtModelName.Size = new System.Drawing.Size(940, 21);
            this.txtModelName.TabIndex = 1;
            // 
            // txtStrID
            // 
            this.txtStrID.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtStrID.BackColor = System.Drawing.Color.White;
            this.txtStrID.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtStrID.Location = new System.Drawing.Point(184, 31);
            this.txtStrID.Name = "txtStrID";
            this.txtStrID.SelectedValue = null;
            this.txtStrID.Size = new System.Drawing.Size(940, 21);
            this.txtStrID.TabIndex = 3;
            // 
            // oXMultilangLabel2
            // 
            this.oXMultilangLabel2.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.oXMultilangLabel2.Location = new System.Drawing.Point(3, 30);
            this.oXMultilangLabel2.Name = "oXMultilangLabel2";
            this.oXMultilangLabel2.Size = new System.Drawing.Size(175, 21);
            this.oXMultilangLabel2.STR_ID = "STR_StringID";
            this.oXMultilangLabel2.TabIndex = 2;
            this.oXMultilangLabel2.Text = "STR_StringID";
            this.oXMultilangLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // oXMultilangLabel1
            // 
            this.oXMultilangLabel1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.oXMultilangLabel1.Location = new System.Drawing.Point(3, 9);
            this.oXMultilangLabel1.Name = "oXMultilangLabel1";
            this.oXMultilangLabel1.Size = new System.Drawing.Size(175, 21);
            this.oXMultilangLabel1.STR_ID = "STR_Model_Name";
            this.oXMultilangLabel1.TabIndex = 0;
            this.oXMultilangLabel1.Text = "STR_Model_Name";
            this.oXMultilangLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // oXMultilangLabel3
            // 
            this.oXMultilangLabel3.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.oXMultilangLabel3.Location = new System.Drawing.Point(3, 58);
            this.oXMultilangLabel3.Name = "oXMultilangLabel3";
            this.oXMultilangLabel3.Size = new System.Drawing.Size(175, 21);
            this.oXMultilangLabel3.STR_ID = "STR_Control_Text";
            this.oXMultilangLabel3.TabIndex = 0;
            this.oXMultilangLabel3.Text = "STR_Control_Text";
            this.oXMultilangLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtText
            // 
            this.txtText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtText.Location = new System.Drawing.Point(184, 58);
            this.txtText.Name = "txtText";
            this.txtText.Size = new System.Drawing.Size(940, 21);
            this.txtText.TabIndex = 1;
            // 
            // pnlControlToValidate
            // 
            this.pnlControlToValidate.Controls.Add(this.oXMultilangLabel4);
            this.pnlControlToValidate.Controls.Add(this.txtMandatoryControl);
            this.pnlControlToValidate.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlControlToValidate.Location = new System.Drawing.Point(0, 0);
            this.pnlControlToValidate.Name = "pnlControlToValidate";
            this.pnlControlToValidate.Size = new System.Drawing.Size(1124, 26);
            this.pnlControlToValidate.TabIndex = 4;
            this.pnlControlToValidate.Visible = false;
            // 
            // oXMultilangLabel4
            // 
            this.oXMultilangLabel4.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.oXMultilangLabel4.Location = new System.Drawing.Point(3, 5);
            this.oXMultilangLabel4.Name = "oXMultilangLabel4";
            this.oXMultilangLabel4.Size = new System.Drawing.Size(175, 21);
            this.oXMultilangLabel4.STR_ID = "STR_Mandatory_Control";
            this.oXMultilangLabel4.TabIndex = 5;
            this.oXMultilangLabel4.Text = "STR_Mandatory_Control";
            this.oXMultilangLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtMandatoryControl
            // 
            this.txtMandatoryControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMandatoryControl.BackColor = System.Drawing.Color.White;
            this.txtMandatoryControl.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtMandatoryControl.Location = new System.Drawing.Point(184, 3);
            this.txtMandatoryControl.Name = "txtMandatoryControl";
            this.txtMandatoryControl.SelectedValue = null;
            this.txtMandatoryControl.Size = new System.Drawing.Size(940, 21);
            this.txtMandatoryControl.TabIndex = 4;
            this.txtMandatoryControl.ShowDropDownControl += new PortalBuilder.IDEControls.ShowDropDownControlDelegate(this.txtMandatoryControl_ShowDropDownControl);
            // 
            // pnlExtra
            // 
            this.pnlExtra.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlExtra.Controls.Add(this.pnlCreateLabel);
            this.pnlExtra.Controls.Add(this.pnlMarkAsManatory);
            this.pnlExtra.Controls.Add(this.pnlControlToValidate);
            this.pnlExtra.Location = new System.Drawing.Point(0, 82);
            this.pnlExtra.Name = "pnlExtra";
            this.pnlExtra.Size = new System.Drawing.Size(1124, 450);
            this.pnlExtra.TabIndex = 5;
            // 
            // pnlCreateLabel
            // 
            this.pnlCreateLabel.Controls.Add(this.chkCreateLabel);
            this.pnlCreateLabel.Controls.Add(this.oXMultilangLabel6);
            this.pnlCreateLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCreateLabel.Location = new System.Drawing.Point(0, 56);
            this.pnlCreateLabel.Name = "pnlCreateLabel";
            this.pnlCreateLabel.Size = new System.Drawing.Size(1124, 96);
            this.pnlCreateLabel.TabIndex = 6;
            this.pnlCreateLabel.Visible = false;
            // 
            // chkCreateLabel
            // 
            this.chkCreateLabel.AutoSize = true;
            this.chkCreateLabel.Location = new System.Drawing.Point(185, 7);
            this.chkCreateLabel.Name = "chkCreateLabel";
            this.chkCreateLabel.Size = new System.Drawing.Size(15, 14);
            this.chkCreateLabel.STR_ID = "";
            this.chkCreateLabel.TabIndex = 0;
            this.chkCreateLabel.UseVisualStyleBackColor = true;
            this.chkCreateLabel.CheckedChanged += new System.EventHandler(this.chkCreateLabel_CheckedChanged);
            // 
            // pnlMarkAsManatory
            // 
            this.pnlMarkAsManatory.Controls.Add(this.chkIsMandatoryField);
            this.pnlMarkAsManatory.Controls.Add(this.oXMultilangLabel5);
            this.pnlMarkAsManatory.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlMarkAsManatory.Location = new System.Drawing.Point(0, 26);
            this.pnlMarkAsManatory.Name = "pnlMarkAsManatory";
            this.pnlMarkAsManatory.Size = new System.Drawing.Size(1124, 30);
            this.pnlMarkAsManatory.TabIndex = 5;
            this.pnlMarkAsManatory.Visible = false;
            // 
            // chkIsMandatoryField
            // 
            this.chkIsMandatoryField.AutoSize = true;
            this.chkIsMandatoryField.Location = new System.Drawing.Point(185, 7);
            this.chkIsMandatoryField.Name = "chkIsMandatoryField";
            this.chkIsMandatoryField.Size = new System.Drawing.Size(15, 14);
            this.chkIsMandatoryField.TabIndex = 6;
            this.chkIsMandatoryField.UseVisualStyleBackColor = true;
            // 
            // oXMultilangLabel5
            // 
            this.oXMultilangLabel5.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.oXMultilangLabel5.Location = new System.Drawing.Point(3, 4);
            this.oXMultilangLabel5.Name = "oXMultilangLabel5";
            this.oXMultilangLabel5.Size = new System.Drawing.Size(175, 21);
            this.oXMultilangLabel5.STR_ID = "STR_IsMandatory_Field";
            this.oXMultilangLabel5.TabIndex = 5;
            this.oXMultilangLabel5.Text = "STR_IsMandatory_Field";
            this.oXMultilangLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // oXMultilangLabel6
            // 
            this.oXMultilangLabel6.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.oXMultilangLabel6.Location = new System.Drawing.Point(3, 7);
            this.oXMultilangLabel6.Name = "oXMultilangLabel6";
            this.oXMultilangLabel6.Size = new System.Drawing.Size(175, 21);
            this.oXMultilangLabel6.STR_ID = "STR_Create_Label_For_Fileld";
            this.oXMultilangLabel6.TabIndex = 5;
            this.oXMultilangLabel6.Text = "STR_Create_Label_For_Fileld";
            this.oXMultilangLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ucTabGeneral
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(215)))));
            this.Controls.Add(this.pnlExtra);
            this.Controls.Add(this.txtStrID);
            this.Controls.Add(this.oXMultilangLabel2);
            this.Controls.Add(this.txtText);
            this.Controls.Add(this.oXMultilangLabel3);
            this.Controls.Add(this.txtModelName);
            this.Controls.Add(this.oXMultilangLabel1);
            this.Name = "ucTabGeneral";
            this.Size = new System.Drawing.Size(1137, 535);
            this.pnlControlToValidate.ResumeLayout(false);
            this.pnlControlToValidate.PerformLayout();
            this.pnlExtra.ResumeLayout(false);
            this.pnlCreateLabel.ResumeLayout(false);
            this.pnlCreateLabel.PerformLayout();
            this.pnlMarkAsManatory.ResumeLayout(false);
            this.pnlMarkAsManatory.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private PortalBuilder.IDEControls.oXMultilangLabel oXMultilangLabel1;
        private System.Windows.Forms.TextBox txtModelName;
        private PortalBuilder.IDEControls.oXMultilangLabel oXMultilangLabel2;
        private PortalBuilder.IDEControls.TextBoxDropDown txtStrID;
        private PortalBuilder.IDEControls.oXMultilangLabel oXMultilangLabel3;
        private System.Windows.Forms.TextBox txtText;
        private System.Windows.Forms.Panel pnlControlToValidate;
        private PortalBuilder.IDEControls.TextBoxDropDown txtMandatoryControl;
        private PortalBuilder.IDEControls.oXMultilangLabel oXMultilangLabel4;
        private System.Windows.Forms.Panel pnlExtra;
        private System.Windows.Forms.Panel pnlMarkAsManatory;
        private System.Windows.Forms.Panel pnlCreateLabel;
        private System.Windows.Forms.CheckBox chkIsMandatoryField;
        private PortalBuilder.IDEControls.oXMultilangLabel oXMultilangLabel5;
        private obleRix.IDEControls.oXMultilangCheckBox chkCreateLabel;
        private PortalBuilder.IDEControls.oXMultilangLabel oXMultilangLabel6;
    }
}
