namespace PortalBuilder.DataViewGroupDesigner
{
    partial class ucRelation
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
       System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucRelation));
       this.pnlRelationsEditor = new System.Windows.Forms.Panel();
       this.btnCancel = new PortalBuilder.IDEControls.RibbonMenuButton();
       this.btnAddRelation = new PortalBuilder.IDEControls.RibbonMenuButton();
       this.oXMultilangLabel4 = new PortalBuilder.IDEControls.oXMultilangLabel();
       this.oXMultilangLabel3 = new PortalBuilder.IDEControls.oXMultilangLabel();
       this.oXMultilangLabel2 = new PortalBuilder.IDEControls.oXMultilangLabel();
       this.oXMultilangLabel1 = new PortalBuilder.IDEControls.oXMultilangLabel();
       this.cmbChildDGColumn = new System.Windows.Forms.ComboBox();
       this.cmbParentDGColumn = new System.Windows.Forms.ComboBox();
       this.cmbChildDG = new System.Windows.Forms.ComboBox();
       this.cmbParentDG = new System.Windows.Forms.ComboBox();
       this.oXMultilangLabel5 = new PortalBuilder.IDEControls.oXMultilangLabel();
       this.txtRelationName = new System.Windows.Forms.TextBox();
       this.pnlRelationsEditor.SuspendLayout();
       this.SuspendLayout();
       // 
       // pnlRelationsEditor
       // 
       this.pnlRelationsEditor.Controls.Add(this.txtRelationName);
       this.pnlRelationsEditor.Controls.Add(this.oXMultilangLabel5);
       this.pnlRelationsEditor.Controls.Add(this.btnCancel);
       this.pnlRelationsEditor.Controls.Add(this.btnAddRelation);
       this.pnlRelationsEditor.Controls.Add(this.oXMultilangLabel4);
       this.pnlRelationsEditor.Controls.Add(this.oXMultilangLabel3);
       this.pnlRelationsEditor.Controls.Add(this.oXMultilangLabel2);
       this.pnlRelationsEditor.Controls.Add(this.oXMultilangLabel1);
       this.pnlRelationsEditor.Controls.Add(this.cmbChildDGColumn);
       this.pnlRelationsEditor.Controls.Add(this.cmbParentDGColumn);
       this.pnlRelationsEditor.Controls.Add(this.cmbChildDG);
       this.pnlRelationsEditor.Controls.Add(this.cmbParentDG);
       this.pnlRelationsEditor.Dock = System.Windows.Forms.DockStyle.Fill;
       this.pnlRelationsEditor.Location = new System.Drawing.Point(0, 0);
       this.pnlRelationsEditor.Name = "pnlRelationsEditor";
       this.pnlRelationsEditor.Size = new System.Drawing.Size(292, 210);
       this.pnlRelationsEditor.TabIndex = 1;
       // 
       // btnCancel
       // 
       this.btnCancel.Arrow = PortalBuilder.IDEControls.RibbonMenuButton.e_arrow.none;
       this.btnCancel.BackColor = System.Drawing.Color.Transparent;
       this.btnCancel.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
       this.btnCancel.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
       this.btnCancel.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
       this.btnCancel.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
       this.btnCancel.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
       this.btnCancel.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
       this.btnCancel.FadingSpeed = 35;
       this.btnCancel.FlatAppearance.BorderSize = 0;
       this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
       this.btnCancel.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
       this.btnCancel.ForeColor = System.Drawing.Color.MidnightBlue;
       this.btnCancel.GroupPos = PortalBuilder.IDEControls.RibbonMenuButton.e_groupPos.none;
       this.btnCancel.ImageLocation = PortalBuilder.IDEControls.RibbonMenuButton.e_imagelocation.beforeText;
       this.btnCancel.ImageOffset = 2;
       this.btnCancel.IsPressed = false;
       this.btnCancel.KeepPress = false;
       this.btnCancel.Location = new System.Drawing.Point(155, 181);
       this.btnCancel.MaxImageSize = new System.Drawing.Point(0, 0);
       this.btnCancel.MenuPos = new System.Drawing.Point(0, 0);
       this.btnCancel.Name = "btnCancel";
       this.btnCancel.Radius = 6;
       this.btnCancel.ShowBase = PortalBuilder.IDEControls.RibbonMenuButton.e_showbase.visibble;
       this.btnCancel.Size = new System.Drawing.Size(75, 23);
       this.btnCancel.SplitButton = PortalBuilder.IDEControls.RibbonMenuButton.e_splitbutton.none;
       this.btnCancel.SplitDistance = 0;
       this.btnCancel.STR_ID = "STR_CANCEL";
       this.btnCancel.TabIndex = 10;
       this.btnCancel.Text = "STR_CANCEL";
       this.btnCancel.Title = "";
       this.btnCancel.UseVisualStyleBackColor = true;
       this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
       // 
       // btnAddRelation
       // 
       this.btnAddRelation.Arrow = PortalBuilder.IDEControls.RibbonMenuButton.e_arrow.none;
       this.btnAddRelation.BackColor = System.Drawing.Color.Transparent;
       this.btnAddRelation.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
       this.btnAddRelation.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
       this.btnAddRelation.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
       this.btnAddRelation.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
       this.btnAddRelation.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
       this.btnAddRelation.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
       this.btnAddRelation.FadingSpeed = 35;
       this.btnAddRelation.FlatAppearance.BorderSize = 0;
       this.btnAddRelation.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
       this.btnAddRelation.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
       this.btnAddRelation.ForeColor = System.Drawing.Color.MidnightBlue;
       this.btnAddRelation.GroupPos = PortalBuilder.IDEControls.RibbonMenuButton.e_groupPos.none;
       this.btnAddRelation.ImageLocation = PortalBuilder.IDEControls.RibbonMenuButton.e_imagelocation.beforeText;
       this.btnAddRelation.ImageOffset = 2;
       this.btnAddRelation.IsPressed = false;
       this.btnAddRelation.KeepPress = false;
       this.btnAddRelation.Location = new System.Drawing.Point(60, 181);
       this.btnAddRelation.MaxImageSize = new System.Drawing.Point(0, 0);
       this.btnAddRelation.MenuPos = new System.Drawing.Point(0, 0);
       this.btnAddRelation.Name = "btnAddRelation";
       this.btnAddRelation.Radius = 6;
       this.btnAddRelation.ShowBase = PortalBuilder.IDEControls.RibbonMenuButton.e_showbase.visibble;
       this.btnAddRelation.Size = new System.Drawing.Size(75, 23);
       this.btnAddRelation.SplitButton = PortalBuilder.IDEControls.RibbonMenuButton.e_splitbutton.none;
       this.btnAddRelation.SplitDistance = 0;
       this.btnAddRelation.STR_ID = "STR_ADD";
       this.btnAddRelation.TabIndex = 9;
       this.btnAddRelation.Text = "STR_ADD";
       this.btnAddRelation.Title = "";
       this.btnAddRelation.UseVisualStyleBackColor = true;
       this.btnAddRelation.Click += new System.EventHandler(this.btnAddRelation_Click);
       // 
       // oXMultilangLabel4
       // 
       this.oXMultilangLabel4.AutoSize = true;
       this.oXMultilangLabel4.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
       this.oXMultilangLabel4.Location = new System.Drawing.Point(149, 111);
       this.oXMultilangLabel4.Name = "oXMultilangLabel4";
       this.oXMultilangLabel4.Size = new System.Drawing.Size(138, 13);
       this.oXMultilangLabel4.STR_ID = "STR_CHILD_COLUMN";
       this.oXMultilangLabel4.TabIndex = 8;
       this.oXMultilangLabel4.Text = "STR_CHILD_COLUMN";
       // 
       // oXMultilangLabel3
       // 
       this.oXMultilangLabel3.AutoSize = true;
       this.oXMultilangLabel3.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
       this.oXMultilangLabel3.Location = new System.Drawing.Point(2, 111);
       this.oXMultilangLabel3.Name = "oXMultilangLabel3";
       this.oXMultilangLabel3.Size = new System.Drawing.Size(149, 13);
       this.oXMultilangLabel3.STR_ID = "STR_PARENT_COLUMN";
       this.oXMultilangLabel3.TabIndex = 7;
       this.oXMultilangLabel3.Text = "STR_PARENT_COLUMN";
       // 
       // oXMultilangLabel2
       // 
       this.oXMultilangLabel2.AutoSize = true;
       this.oXMultilangLabel2.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
       this.oXMultilangLabel2.Location = new System.Drawing.Point(154, 58);
       this.oXMultilangLabel2.Name = "oXMultilangLabel2";
       this.oXMultilangLabel2.Size = new System.Drawing.Size(104, 13);
       this.oXMultilangLabel2.STR_ID = "STR_CHILD_DG";
       this.oXMultilangLabel2.TabIndex = 6;
       this.oXMultilangLabel2.Text = "STR_CHILD_DG";
       // 
       // oXMultilangLabel1
       // 
       this.oXMultilangLabel1.AutoSize = true;
       this.oXMultilangLabel1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
       this.oXMultilangLabel1.Location = new System.Drawing.Point(3, 59);
       this.oXMultilangLabel1.Name = "oXMultilangLabel1";
       this.oXMultilangLabel1.Size = new System.Drawing.Size(115, 13);
       this.oXMultilangLabel1.STR_ID = "STR_PARENT_DG";
       this.oXMultilangLabel1.TabIndex = 5;
       this.oXMultilangLabel1.Text = "STR_PARENT_DG";
       // 
       // cmbChildDGColumn
       // 
       this.cmbChildDGColumn.FormattingEnabled = true;
       this.cmbChildDGColumn.Location = new System.Drawing.Point(157, 131);
       this.cmbChildDGColumn.Name = "cmbChildDGColumn";
       this.cmbChildDGColumn.Size = new System.Drawing.Size(130, 21);
       this.cmbChildDGColumn.TabIndex = 4;
       // 
       // cmbParentDGColumn
       // 
       this.cmbParentDGColumn.FormattingEnabled = true;
       this.cmbParentDGColumn.Location = new System.Drawing.Point(2, 131);
       this.cmbParentDGColumn.Name = "cmbParentDGColumn";
       this.cmbParentDGColumn.Size = new System.Drawing.Size(130, 21);
       this.cmbParentDGColumn.TabIndex = 3;
       // 
       // cmbChildDG
       // 
       this.cmbChildDG.FormattingEnabled = true;
       this.cmbChildDG.Location = new System.Drawing.Point(157, 81);
       this.cmbChildDG.Name = "cmbChildDG";
       this.cmbChildDG.Size = new System.Drawing.Size(130, 21);
       this.cmbChildDG.TabIndex = 1;
       this.cmbChildDG.SelectedIndexChanged += new System.EventHandler(this.cmbChildDG_SelectedIndexChanged);
       // 
       // cmbParentDG
       // 
       this.cmbParentDG.FormattingEnabled = true;
       this.cmbParentDG.Location = new System.Drawing.Point(2, 81);
       this.cmbParentDG.Name = "cmbParentDG";
       this.cmbParentDG.Size = new System.Drawing.Size(130, 21);
       this.cmbParentDG.TabIndex = 0;
       this.cmbParentDG.SelectedIndexChanged += new System.EventHandler(this.cmbParentDG_SelectedIndexChanged);
       // 
       // oXMultilangLabel5
       // 
       this.oXMultilangLabel5.AutoSize = true;
       this.oXMultilangLabel5.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
       this.oXMultilangLabel5.Location = new System.Drawing.Point(3, 26);
       this.oXMultilangLabel5.Name = "oXMultilangLabel5";
       this.oXMultilangLabel5.Size = new System.Drawing.Size(147, 13);
       this.oXMultilangLabel5.STR_ID = "STR_RELATION_NAME";
       this.oXMultilangLabel5.TabIndex = 11;
       this.oXMultilangLabel5.Text = "STR_RELATION_NAME";
       // 
       // txtRelationName
       // 
       this.txtRelationName.Location = new System.Drawing.Point(152, 23);
       this.txtRelationName.Name = "txtRelationName";
       this.txtRelationName.Size = new System.Drawing.Size(135, 20);
       this.txtRelationName.TabIndex = 12;
       // 
       // ucRelation
       // 
       this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
       this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
       this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(215)))));
       this.ClientSize = new System.Drawing.Size(292, 210);
       this.Controls.Add(this.pnlRelationsEditor);
       this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
       this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
       this.MaximizeBox = false;
       this.Name = "ucRelation";
       this.ShowInTaskbar = false;
       this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
       this.Text = "ucRelation";
       this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ucRelation_KeyDown);
       this.pnlRelationsEditor.ResumeLayout(false);
       this.pnlRelationsEditor.PerformLayout();
       this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlRelationsEditor;
        private PortalBuilder.IDEControls.oXMultilangLabel oXMultilangLabel1;
        private System.Windows.Forms.ComboBox cmbChildDGColumn;
        private System.Windows.Forms.ComboBox cmbParentDGColumn;
        private System.Windows.Forms.ComboBox cmbChildDG;
        private System.Windows.Forms.ComboBox cmbParentDG;
        private PortalBuilder.IDEControls.oXMultilangLabel oXMultilangLabel2;
        private PortalBuilder.IDEControls.oXMultilangLabel oXMultilangLabel4;
        private PortalBuilder.IDEControls.oXMultilangLabel oXMultilangLabel3;
        private PortalBuilder.IDEControls.RibbonMenuButton btnAddRelation;
        private PortalBuilder.IDEControls.RibbonMenuButton btnCancel;
        private System.Windows.Forms.TextBox txtRelationName;
        private PortalBuilder.IDEControls.oXMultilangLabel oXMultilangLabel5;
    }
}
