namespace PortalBuilder.DataViewGroupDesigner
{
    partial class ucDataViewGroupDesigner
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
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.oXMultilangLabel1 = new PortalBuilder.IDEControls.oXMultilangLabel();
            this.btnAddTable = new PortalBuilder.IDEControls.RibbonMenuButton();
            this.pnlTables = new System.Windows.Forms.FlowLayoutPanel();
            this.oXMultilangLabel2 = new PortalBuilder.IDEControls.oXMultilangLabel();
            this.btnRemove = new PortalBuilder.IDEControls.RibbonMenuButton();
            this.ribbonMenuButton1 = new PortalBuilder.IDEControls.RibbonMenuButton();
            this.btnAddRelation = new PortalBuilder.IDEControls.RibbonMenuButton();
            this.flowpnlRelations = new System.Windows.Forms.FlowLayoutPanel();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackColor = System.Drawing.Color.FromArgb(215, 215, 215);
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(665, 583);
            this.splitContainer1.SplitterDistance = 245;
            this.splitContainer1.TabIndex = 0;
            // 
            // splitContainer2
            // 
            this.splitContainer2.BackColor = System.Drawing.Color.Gray;
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.BackColor = System.Drawing.Color.FromArgb(215, 215, 215);
            this.splitContainer2.Panel1.Controls.Add(this.oXMultilangLabel1);
            this.splitContainer2.Panel1.Controls.Add(this.btnAddTable);
            this.splitContainer2.Panel1.Controls.Add(this.pnlTables);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.BackColor = System.Drawing.Color.FromArgb(215, 215, 215);
            this.splitContainer2.Panel2.Controls.Add(this.oXMultilangLabel2);
            this.splitContainer2.Panel2.Controls.Add(this.btnRemove);
            this.splitContainer2.Panel2.Controls.Add(this.ribbonMenuButton1);
            this.splitContainer2.Panel2.Controls.Add(this.btnAddRelation);
            this.splitContainer2.Panel2.Controls.Add(this.flowpnlRelations);
            this.splitContainer2.Size = new System.Drawing.Size(665, 334);
            this.splitContainer2.SplitterDistance = 313;
            this.splitContainer2.TabIndex = 3;
            // 
            // oXMultilangLabel1
            // 
            this.oXMultilangLabel1.AutoSize = true;
            this.oXMultilangLabel1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.oXMultilangLabel1.Location = new System.Drawing.Point(5, 5);
            this.oXMultilangLabel1.Name = "oXMultilangLabel1";
            this.oXMultilangLabel1.Size = new System.Drawing.Size(87, 13);
            this.oXMultilangLabel1.STR_ID = "STR_TABLES";
            this.oXMultilangLabel1.TabIndex = 4;
            this.oXMultilangLabel1.Text = "STR_TABLES";
            // 
            // btnAddTable
            // 
            this.btnAddTable.Arrow = PortalBuilder.IDEControls.RibbonMenuButton.e_arrow.None;
            this.btnAddTable.BackColor = System.Drawing.Color.Transparent;
            this.btnAddTable.ColorBase = System.Drawing.Color.FromArgb(186, 209, 240);
            this.btnAddTable.ColorBaseStroke = System.Drawing.Color.FromArgb(152, 187, 213);
            this.btnAddTable.ColorOn = System.Drawing.Color.FromArgb(255, 214, 78);
            this.btnAddTable.ColorOnStroke = System.Drawing.Color.FromArgb(196, 177, 118);
            this.btnAddTable.ColorPress = System.Drawing.Color.FromArgb(255, 128, 0);
            this.btnAddTable.ColorPressStroke = System.Drawing.Color.FromArgb(128, 64, 0);
            this.btnAddTable.FadingSpeed = 35;
            this.btnAddTable.FlatAppearance.BorderSize = 0;
            this.btnAddTable.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAddTable.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnAddTable.ForeColor = System.Drawing.Color.MidnightBlue;
            this.btnAddTable.GroupPos = PortalBuilder.IDEControls.RibbonMenuButton.e_groupPos.None;
            this.btnAddTable.ImageLocation = PortalBuilder.IDEControls.RibbonMenuButton.e_imagelocation.None;
            this.btnAddTable.ImageOffset = 2;
            this.btnAddTable.IsPressed = false;
            this.btnAddTable.KeepPress = false;
            this.btnAddTable.Location = new System.Drawing.Point(3, 23);
            this.btnAddTable.MaxImageSize = new System.Drawing.Point(0, 0);
            this.btnAddTable.MenuPos = new System.Drawing.Point(0, 0);
            this.btnAddTable.Name = "btnAddTable";
            this.btnAddTable.Radius = 6;
            this.btnAddTable.ShowBase = PortalBuilder.IDEControls.RibbonMenuButton.e_showbase.Yes;
            this.btnAddTable.Size = new System.Drawing.Size(75, 23);
            this.btnAddTable.SplitButton = PortalBuilder.IDEControls.RibbonMenuButton.e_splitbutton.No;
            this.btnAddTable.SplitDistance = 0;
            this.btnAddTable.STR_ID = "STR_ADD_TABLE";
            this.btnAddTable.TabIndex = 3;
            this.btnAddTable.Text = "STR_ADD_TABLE";
            this.btnAddTable.Title = "";
            this.btnAddTable.UseVisualStyleBackColor = true;
            this.btnAddTable.Click += new System.EventHandler(this.btnAddTable_Click);
            // 
            // pnlTables
            // 
            this.pnlTables.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlTables.AutoScroll = true;
            this.pnlTables.Location = new System.Drawing.Point(0, 52);
            this.pnlTables.Name = "pnlTables";
            this.pnlTables.Size = new System.Drawing.Size(310, 282);
            this.pnlTables.TabIndex = 2;
            // 
            // oXMultilangLabel2
            // 
            this.oXMultilangLabel2.AutoSize = true;
            this.oXMultilangLabel2.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.oXMultilangLabel2.Location = new System.Drawing.Point(3, 5);
            this.oXMultilangLabel2.Name = "oXMultilangLabel2";
            this.oXMultilangLabel2.Size = new System.Drawing.Size(136, 13);
            this.oXMultilangLabel2.STR_ID = "STR_RELATONSHIPS";
            this.oXMultilangLabel2.TabIndex = 5;
            this.oXMultilangLabel2.Text = "STR_RELATONSHIPS";
            // 
            // btnRemove
            // 
            this.btnRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRemove.Arrow = PortalBuilder.IDEControls.RibbonMenuButton.e_arrow.None;
            this.btnRemove.BackColor = System.Drawing.Color.Transparent;
            this.btnRemove.ColorBase = System.Drawing.Color.FromArgb(186, 209, 240);
            this.btnRemove.ColorBaseStroke = System.Drawing.Color.FromArgb(152, 187, 213);
            this.btnRemove.ColorOn = System.Drawing.Color.FromArgb(255, 214, 78);
            this.btnRemove.ColorOnStroke = System.Drawing.Color.FromArgb(196, 177, 118);
            this.btnRemove.ColorPress = System.Drawing.Color.FromArgb(255, 128, 0);
            this.btnRemove.ColorPressStroke = System.Drawing.Color.FromArgb(128, 64, 0);
            this.btnRemove.FadingSpeed = 35;
            this.btnRemove.FlatAppearance.BorderSize = 0;
            this.btnRemove.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRemove.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnRemove.ForeColor = System.Drawing.Color.MidnightBlue;
            this.btnRemove.GroupPos = PortalBuilder.IDEControls.RibbonMenuButton.e_groupPos.None;
            this.btnRemove.ImageLocation = PortalBuilder.IDEControls.RibbonMenuButton.e_imagelocation.None;
            this.btnRemove.ImageOffset = 2;
            this.btnRemove.IsPressed = false;
            this.btnRemove.KeepPress = false;
            this.btnRemove.Location = new System.Drawing.Point(270, 23);
            this.btnRemove.MaxImageSize = new System.Drawing.Point(0, 0);
            this.btnRemove.MenuPos = new System.Drawing.Point(0, 0);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Radius = 6;
            this.btnRemove.ShowBase = PortalBuilder.IDEControls.RibbonMenuButton.e_showbase.Yes;
            this.btnRemove.Size = new System.Drawing.Size(75, 23);
            this.btnRemove.SplitButton = PortalBuilder.IDEControls.RibbonMenuButton.e_splitbutton.No;
            this.btnRemove.SplitDistance = 0;
            this.btnRemove.STR_ID = "STR_REMOVE_RELATION";
            this.btnRemove.TabIndex = 3;
            this.btnRemove.Text = "STR_REMOVE_RELATION";
            this.btnRemove.Title = "";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // ribbonMenuButton1
            // 
            this.ribbonMenuButton1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.ribbonMenuButton1.Arrow = PortalBuilder.IDEControls.RibbonMenuButton.e_arrow.None;
            this.ribbonMenuButton1.BackColor = System.Drawing.Color.Transparent;
            this.ribbonMenuButton1.ColorBase = System.Drawing.Color.FromArgb(186, 209, 240);
            this.ribbonMenuButton1.ColorBaseStroke = System.Drawing.Color.FromArgb(152, 187, 213);
            this.ribbonMenuButton1.ColorOn = System.Drawing.Color.FromArgb(255, 214, 78);
            this.ribbonMenuButton1.ColorOnStroke = System.Drawing.Color.FromArgb(196, 177, 118);
            this.ribbonMenuButton1.ColorPress = System.Drawing.Color.FromArgb(255, 128, 0);
            this.ribbonMenuButton1.ColorPressStroke = System.Drawing.Color.FromArgb(128, 64, 0);
            this.ribbonMenuButton1.FadingSpeed = 35;
            this.ribbonMenuButton1.FlatAppearance.BorderSize = 0;
            this.ribbonMenuButton1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ribbonMenuButton1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.ribbonMenuButton1.ForeColor = System.Drawing.Color.MidnightBlue;
            this.ribbonMenuButton1.GroupPos = PortalBuilder.IDEControls.RibbonMenuButton.e_groupPos.None;
            this.ribbonMenuButton1.ImageLocation = PortalBuilder.IDEControls.RibbonMenuButton.e_imagelocation.None;
            this.ribbonMenuButton1.ImageOffset = 2;
            this.ribbonMenuButton1.IsPressed = false;
            this.ribbonMenuButton1.KeepPress = false;
            this.ribbonMenuButton1.Location = new System.Drawing.Point(137, 23);
            this.ribbonMenuButton1.MaxImageSize = new System.Drawing.Point(0, 0);
            this.ribbonMenuButton1.MenuPos = new System.Drawing.Point(0, 0);
            this.ribbonMenuButton1.Name = "ribbonMenuButton1";
            this.ribbonMenuButton1.Radius = 6;
            this.ribbonMenuButton1.ShowBase = PortalBuilder.IDEControls.RibbonMenuButton.e_showbase.Yes;
            this.ribbonMenuButton1.Size = new System.Drawing.Size(75, 23);
            this.ribbonMenuButton1.SplitButton = PortalBuilder.IDEControls.RibbonMenuButton.e_splitbutton.No;
            this.ribbonMenuButton1.SplitDistance = 0;
            this.ribbonMenuButton1.STR_ID = "STR_EDIT_RELATION";
            this.ribbonMenuButton1.TabIndex = 2;
            this.ribbonMenuButton1.Text = "STR_EDIT_RELATION";
            this.ribbonMenuButton1.Title = "";
            this.ribbonMenuButton1.UseVisualStyleBackColor = true;
            this.ribbonMenuButton1.Click += new System.EventHandler(this.ribbonMenuButton1_Click);
            // 
            // btnAddRelation
            // 
            this.btnAddRelation.Arrow = PortalBuilder.IDEControls.RibbonMenuButton.e_arrow.None;
            this.btnAddRelation.BackColor = System.Drawing.Color.Transparent;
            this.btnAddRelation.ColorBase = System.Drawing.Color.FromArgb(186, 209, 240);
            this.btnAddRelation.ColorBaseStroke = System.Drawing.Color.FromArgb(152, 187, 213);
            this.btnAddRelation.ColorOn = System.Drawing.Color.FromArgb(255, 214, 78);
            this.btnAddRelation.ColorOnStroke = System.Drawing.Color.FromArgb(196, 177, 118);
            this.btnAddRelation.ColorPress = System.Drawing.Color.FromArgb(255, 128, 0);
            this.btnAddRelation.ColorPressStroke = System.Drawing.Color.FromArgb(128, 64, 0);
            this.btnAddRelation.FadingSpeed = 35;
            this.btnAddRelation.FlatAppearance.BorderSize = 0;
            this.btnAddRelation.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAddRelation.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnAddRelation.ForeColor = System.Drawing.Color.MidnightBlue;
            this.btnAddRelation.GroupPos = PortalBuilder.IDEControls.RibbonMenuButton.e_groupPos.None;
            this.btnAddRelation.ImageLocation = PortalBuilder.IDEControls.RibbonMenuButton.e_imagelocation.None;
            this.btnAddRelation.ImageOffset = 2;
            this.btnAddRelation.IsPressed = false;
            this.btnAddRelation.KeepPress = false;
            this.btnAddRelation.Location = new System.Drawing.Point(3, 23);
            this.btnAddRelation.MaxImageSize = new System.Drawing.Point(0, 0);
            this.btnAddRelation.MenuPos = new System.Drawing.Point(0, 0);
            this.btnAddRelation.Name = "btnAddRelation";
            this.btnAddRelation.Radius = 6;
            this.btnAddRelation.ShowBase = PortalBuilder.IDEControls.RibbonMenuButton.e_showbase.Yes;
            this.btnAddRelation.Size = new System.Drawing.Size(75, 23);
            this.btnAddRelation.SplitButton = PortalBuilder.IDEControls.RibbonMenuButton.e_splitbutton.No;
            this.btnAddRelation.SplitDistance = 0;
            this.btnAddRelation.STR_ID = "STR_ADD_RELATION";
            this.btnAddRelation.TabIndex = 0;
            this.btnAddRelation.Text = "STR_ADD_RELATION";
            this.btnAddRelation.Title = "";
            this.btnAddRelation.UseVisualStyleBackColor = true;
            this.btnAddRelation.Click += new System.EventHandler(this.btnAddRelation_Click);
            // 
            // flowpnlRelations
            // 
            this.flowpnlRelations.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flowpnlRelations.AutoScroll = true;
            this.flowpnlRelations.Location = new System.Drawing.Point(3, 52);
            this.flowpnlRelations.Name = "flowpnlRelations";
            this.flowpnlRelations.Size = new System.Drawing.Size(342, 282);
            this.flowpnlRelations.TabIndex = 0;
            // 
            // ucDataViewGroupDesigner
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "ucDataViewGroupDesigner";
            this.Size = new System.Drawing.Size(665, 583);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.Panel2.PerformLayout();
            this.splitContainer2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.FlowLayoutPanel pnlTables;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.FlowLayoutPanel flowpnlRelations;
        private PortalBuilder.IDEControls.RibbonMenuButton btnAddRelation;
        private PortalBuilder.IDEControls.RibbonMenuButton btnAddTable;
        private PortalBuilder.IDEControls.RibbonMenuButton btnRemove;
        private PortalBuilder.IDEControls.RibbonMenuButton ribbonMenuButton1;
        private PortalBuilder.IDEControls.oXMultilangLabel oXMultilangLabel1;
        private PortalBuilder.IDEControls.oXMultilangLabel oXMultilangLabel2;
    }
}
