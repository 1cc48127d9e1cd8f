namespace PortalBuilder.PropertyEditors.Bind
{
    partial class ucBindTabPage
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
            this.oXMultilangLabel1 = new PortalBuilder.IDEControls.oXMultilangLabel();
            this.txtRunTimeValue = new PortalBuilder.IDEControls.TextBoxDropDown();
            this.pnlBind = new System.Windows.Forms.Panel();
            this.pnlBind1 = new System.Windows.Forms.Panel();
            this.pnlSelectCriteria = new System.Windows.Forms.Panel();
            this.txtSelectCriteria = new PortalBuilder.IDEControls.TextBoxDropDown();
            this.oXMultilangLabel5 = new PortalBuilder.IDEControls.oXMultilangLabel();
            this.cmbSourceValueColumn = new System.Windows.Forms.ComboBox();
            this.cmbSourceTextColumn = new System.Windows.Forms.ComboBox();
            this.cmbSourceDataGroup = new System.Windows.Forms.ComboBox();
            this.oXMultilangLabel4 = new PortalBuilder.IDEControls.oXMultilangLabel();
            this.oXMultilangLabel3 = new PortalBuilder.IDEControls.oXMultilangLabel();
            this.oXMultilangLabel2 = new PortalBuilder.IDEControls.oXMultilangLabel();
            this.chkIsBind = new obleRix.IDEControls.oXMultilangCheckBox();
            this.pnlItems = new System.Windows.Forms.Panel();
            this.txtItems = new PortalBuilder.IDEControls.TextBoxDropDown();
            this.oXMultilangLabel6 = new PortalBuilder.IDEControls.oXMultilangLabel();
            this.pnlBind.SuspendLayout();
            this.pnlBind1.SuspendLayout();
            this.pnlSelectCriteria.SuspendLayout();
            this.pnlItems.SuspendLayout();
            this.SuspendLayout();
            // 
            // oXMultilangLabel1
            // 
            this.oXMultilangLabel1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.oXMultilangLabel1.Location = new System.Drawing.Point(3, 16);
            this.oXMultilangLabel1.Name = "oXMultilangLabel1";
            this.oXMultilangLabel1.Size = new System.Drawing.Size(152, 23);
            this.oXMultilangLabel1.STR_ID = "STR_RunTime_Value";
            this.oXMultilangLabel1.TabIndex = 0;
            this.oXMultilangLabel1.Text = "STR_RunTime_Value";
            // 
            // txtRunTimeValue
            // 
            this.txtRunTimeValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRunTimeValue.BackColor = System.Drawing.Color.White;
            this.txtRunTimeValue.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtRunTimeValue.Instance = null;
            this.txtRunTimeValue.Location = new System.Drawing.Point(161, 13);
            this.txtRunTimeValue.Name = "txtRunTimeValue";
            this.txtRunTimeValue.PropertyName = null;
            this.txtRunTimeValue.SelectedValue = null;
            this.txtRunTimeValue.Size = new System.Drawing.Size(902, 21);
            this.txtRunTimeValue.TabIndex = 1;
            // 
            // pnlBind
            // 
            this.pnlBind.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlBind.Controls.Add(this.pnlBind1);
            this.pnlBind.Controls.Add(this.chkIsBind);
            this.pnlBind.Location = new System.Drawing.Point(6, 34);
            this.pnlBind.Name = "pnlBind";
            this.pnlBind.Size = new System.Drawing.Size(1063, 154);
            this.pnlBind.TabIndex = 2;
            // 
            // pnlBind1
            // 
            this.pnlBind1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlBind1.Controls.Add(this.pnlSelectCriteria);
            this.pnlBind1.Controls.Add(this.cmbSourceValueColumn);
            this.pnlBind1.Controls.Add(this.cmbSourceTextColumn);
            this.pnlBind1.Controls.Add(this.cmbSourceDataGroup);
            this.pnlBind1.Controls.Add(this.oXMultilangLabel4);
            this.pnlBind1.Controls.Add(this.oXMultilangLabel3);
            this.pnlBind1.Controls.Add(this.oXMultilangLabel2);
            this.pnlBind1.Location = new System.Drawing.Point(0, 21);
            this.pnlBind1.Name = "pnlBind1";
            this.pnlBind1.Size = new System.Drawing.Size(1060, 130);
            this.pnlBind1.TabIndex = 1;
            // 
            // pnlSelectCriteria
            // 
            this.pnlSelectCriteria.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlSelectCriteria.Controls.Add(this.txtSelectCriteria);
            this.pnlSelectCriteria.Controls.Add(this.oXMultilangLabel5);
            this.pnlSelectCriteria.Location = new System.Drawing.Point(0, 85);
            this.pnlSelectCriteria.Name = "pnlSelectCriteria";
            this.pnlSelectCriteria.Size = new System.Drawing.Size(1063, 29);
            this.pnlSelectCriteria.TabIndex = 5;
            // 
            // txtSelectCriteria
            // 
            this.txtSelectCriteria.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSelectCriteria.BackColor = System.Drawing.Color.White;
            this.txtSelectCriteria.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtSelectCriteria.Instance = null;
            this.txtSelectCriteria.Location = new System.Drawing.Point(155, 3);
            this.txtSelectCriteria.Name = "txtSelectCriteria";
            this.txtSelectCriteria.PropertyName = null;
            this.txtSelectCriteria.ReadOnly = true;
            this.txtSelectCriteria.SelectedValue = null;
            this.txtSelectCriteria.Size = new System.Drawing.Size(902, 21);
            this.txtSelectCriteria.TabIndex = 4;
            // 
            // oXMultilangLabel5
            // 
            this.oXMultilangLabel5.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.oXMultilangLabel5.Location = new System.Drawing.Point(-3, 6);
            this.oXMultilangLabel5.Name = "oXMultilangLabel5";
            this.oXMultilangLabel5.Size = new System.Drawing.Size(152, 23);
            this.oXMultilangLabel5.STR_ID = "STR_Select_Criteria";
            this.oXMultilangLabel5.TabIndex = 3;
            this.oXMultilangLabel5.Text = "STR_Select_Criteria";
            // 
            // cmbSourceValueColumn
            // 
            this.cmbSourceValueColumn.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbSourceValueColumn.FormattingEnabled = true;
            this.cmbSourceValueColumn.Location = new System.Drawing.Point(155, 58);
            this.cmbSourceValueColumn.Name = "cmbSourceValueColumn";
            this.cmbSourceValueColumn.Size = new System.Drawing.Size(902, 21);
            this.cmbSourceValueColumn.TabIndex = 1;
            // 
            // cmbSourceTextColumn
            // 
            this.cmbSourceTextColumn.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbSourceTextColumn.FormattingEnabled = true;
            this.cmbSourceTextColumn.Location = new System.Drawing.Point(155, 35);
            this.cmbSourceTextColumn.Name = "cmbSourceTextColumn";
            this.cmbSourceTextColumn.Size = new System.Drawing.Size(902, 21);
            this.cmbSourceTextColumn.TabIndex = 1;
            // 
            // cmbSourceDataGroup
            // 
            this.cmbSourceDataGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbSourceDataGroup.FormattingEnabled = true;
            this.cmbSourceDataGroup.Location = new System.Drawing.Point(155, 12);
            this.cmbSourceDataGroup.Name = "cmbSourceDataGroup";
            this.cmbSourceDataGroup.Size = new System.Drawing.Size(902, 21);
            this.cmbSourceDataGroup.TabIndex = 1;
            // 
            // oXMultilangLabel4
            // 
            this.oXMultilangLabel4.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.oXMultilangLabel4.Location = new System.Drawing.Point(3, 60);
            this.oXMultilangLabel4.Name = "oXMultilangLabel4";
            this.oXMultilangLabel4.Size = new System.Drawing.Size(146, 23);
            this.oXMultilangLabel4.STR_ID = "STR_SourceValueColumn";
            this.oXMultilangLabel4.TabIndex = 0;
            this.oXMultilangLabel4.Text = "STR_SourceValueColumn";
            // 
            // oXMultilangLabel3
            // 
            this.oXMultilangLabel3.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.oXMultilangLabel3.Location = new System.Drawing.Point(3, 37);
            this.oXMultilangLabel3.Name = "oXMultilangLabel3";
            this.oXMultilangLabel3.Size = new System.Drawing.Size(146, 23);
            this.oXMultilangLabel3.STR_ID = "STR_SourceTextColumn";
            this.oXMultilangLabel3.TabIndex = 0;
            this.oXMultilangLabel3.Text = "STR_SourceTextColumn";
            // 
            // oXMultilangLabel2
            // 
            this.oXMultilangLabel2.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.oXMultilangLabel2.Location = new System.Drawing.Point(3, 14);
            this.oXMultilangLabel2.Name = "oXMultilangLabel2";
            this.oXMultilangLabel2.Size = new System.Drawing.Size(146, 23);
            this.oXMultilangLabel2.STR_ID = "STR_SourceDataGroup";
            this.oXMultilangLabel2.TabIndex = 0;
            this.oXMultilangLabel2.Text = "STR_SourceDataGroup";
            // 
            // chkIsBind
            // 
            this.chkIsBind.AutoSize = true;
            this.chkIsBind.Location = new System.Drawing.Point(3, 5);
            this.chkIsBind.Name = "chkIsBind";
            this.chkIsBind.Size = new System.Drawing.Size(92, 17);
            this.chkIsBind.STR_ID = "STR_IsBind";
            this.chkIsBind.TabIndex = 0;
            this.chkIsBind.Text = "STR_IsBind";
            this.chkIsBind.UseVisualStyleBackColor = true;
            // 
            // pnlItems
            // 
            this.pnlItems.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlItems.Controls.Add(this.txtItems);
            this.pnlItems.Controls.Add(this.oXMultilangLabel6);
            this.pnlItems.Location = new System.Drawing.Point(3, 191);
            this.pnlItems.Name = "pnlItems";
            this.pnlItems.Size = new System.Drawing.Size(1063, 25);
            this.pnlItems.TabIndex = 3;
            // 
            // txtItems
            // 
            this.txtItems.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtItems.BackColor = System.Drawing.Color.White;
            this.txtItems.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtItems.Instance = null;
            this.txtItems.Location = new System.Drawing.Point(158, 0);
            this.txtItems.Name = "txtItems";
            this.txtItems.PropertyName = null;
            this.txtItems.ReadOnly = true;
            this.txtItems.SelectedValue = null;
            this.txtItems.Size = new System.Drawing.Size(902, 21);
            this.txtItems.TabIndex = 4;
            // 
            // oXMultilangLabel6
            // 
            this.oXMultilangLabel6.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.oXMultilangLabel6.Location = new System.Drawing.Point(0, 3);
            this.oXMultilangLabel6.Name = "oXMultilangLabel6";
            this.oXMultilangLabel6.Size = new System.Drawing.Size(152, 23);
            this.oXMultilangLabel6.STR_ID = "STR_Items";
            this.oXMultilangLabel6.TabIndex = 3;
            this.oXMultilangLabel6.Text = "STR_Items";
            // 
            // ucBindTabPage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(215)))));
            this.Controls.Add(this.pnlItems);
            this.Controls.Add(this.pnlBind);
            this.Controls.Add(this.txtRunTimeValue);
            this.Controls.Add(this.oXMultilangLabel1);
            this.Name = "ucBindTabPage";
            this.Size = new System.Drawing.Size(1072, 852);
            this.pnlBind.ResumeLayout(false);
            this.pnlBind.PerformLayout();
            this.pnlBind1.ResumeLayout(false);
            this.pnlSelectCriteria.ResumeLayout(false);
            this.pnlSelectCriteria.PerformLayout();
            this.pnlItems.ResumeLayout(false);
            this.pnlItems.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private PortalBuilder.IDEControls.oXMultilangLabel oXMultilangLabel1;
        private PortalBuilder.IDEControls.TextBoxDropDown txtRunTimeValue;
        private System.Windows.Forms.Panel pnlBind;
        private obleRix.IDEControls.oXMultilangCheckBox chkIsBind;
        private System.Windows.Forms.Panel pnlBind1;
        private PortalBuilder.IDEControls.oXMultilangLabel oXMultilangLabel2;
        private System.Windows.Forms.ComboBox cmbSourceValueColumn;
        private System.Windows.Forms.ComboBox cmbSourceTextColumn;
        private System.Windows.Forms.ComboBox cmbSourceDataGroup;
        private PortalBuilder.IDEControls.oXMultilangLabel oXMultilangLabel4;
        private PortalBuilder.IDEControls.oXMultilangLabel oXMultilangLabel3;
        private PortalBuilder.IDEControls.TextBoxDropDown txtSelectCriteria;
        private PortalBuilder.IDEControls.oXMultilangLabel oXMultilangLabel5;
        private System.Windows.Forms.Panel pnlSelectCriteria;
        private System.Windows.Forms.Panel pnlItems;
        private PortalBuilder.IDEControls.TextBoxDropDown txtItems;
        private PortalBuilder.IDEControls.oXMultilangLabel oXMultilangLabel6;
    }
}
