namespace PortalBuilder.Editors.Process
{
    partial class FrmProcessEditor
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            m_Context = null;

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnOK = new PortalBuilder.IDEControls.RibbonMenuButton();
            this.btnCancel = new PortalBuilder.IDEControls.RibbonMenuButton();
            this.oXMultilangGroupControl1 = new PortalBuilder.IDEControls.oXMultilangGroupControl();
            this.listProcesses = new System.Windows.Forms.ListView();
            this.chProcesses = new System.Windows.Forms.ColumnHeader();
            this.oXMultilangGroupControl2 = new PortalBuilder.IDEControls.oXMultilangGroupControl();
            this.listNodes = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.oXMultilangGroupControl3 = new PortalBuilder.IDEControls.oXMultilangGroupControl();
            this.listTransitions = new System.Windows.Forms.ListView();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.pnlButtons.SuspendLayout();
            this.oXMultilangGroupControl1.SuspendLayout();
            this.oXMultilangGroupControl2.SuspendLayout();
            this.oXMultilangGroupControl3.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnOK);
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Location = new System.Drawing.Point(0, 318);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(505, 37);
            this.pnlButtons.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Arrow = PortalBuilder.IDEControls.RibbonMenuButton.e_arrow.None;
            this.btnOK.BackColor = System.Drawing.Color.Transparent;
            this.btnOK.ColorBase = System.Drawing.Color.FromArgb(186, 209, 240);
            this.btnOK.ColorBaseStroke = System.Drawing.Color.FromArgb(152, 187, 213);
            this.btnOK.ColorOn = System.Drawing.Color.FromArgb(255, 214, 78);
            this.btnOK.ColorOnStroke = System.Drawing.Color.FromArgb(196, 177, 118);
            this.btnOK.ColorPress = System.Drawing.Color.FromArgb(255, 128, 0);
            this.btnOK.ColorPressStroke = System.Drawing.Color.FromArgb(128, 64, 0);
            this.btnOK.FadingSpeed = 35;
            this.btnOK.FlatAppearance.BorderSize = 0;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOK.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnOK.ForeColor = System.Drawing.Color.MidnightBlue;
            this.btnOK.GroupPos = PortalBuilder.IDEControls.RibbonMenuButton.e_groupPos.None;
            this.btnOK.ImageLocation = PortalBuilder.IDEControls.RibbonMenuButton.e_imagelocation.None;
            this.btnOK.ImageOffset = 2;
            this.btnOK.IsPressed = false;
            this.btnOK.KeepPress = false;
            this.btnOK.Location = new System.Drawing.Point(343, 6);
            this.btnOK.MaxImageSize = new System.Drawing.Point(0, 0);
            this.btnOK.MenuPos = new System.Drawing.Point(0, 0);
            this.btnOK.Name = "btnOK";
            this.btnOK.Radius = 6;
            this.btnOK.ShowBase = PortalBuilder.IDEControls.RibbonMenuButton.e_showbase.Yes;
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.SplitButton = PortalBuilder.IDEControls.RibbonMenuButton.e_splitbutton.No;
            this.btnOK.SplitDistance = 0;
            this.btnOK.STR_ID = "STR_OK";
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "STR_OK";
            this.btnOK.Title = "";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Arrow = PortalBuilder.IDEControls.RibbonMenuButton.e_arrow.None;
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.ColorBase = System.Drawing.Color.FromArgb(186, 209, 240);
            this.btnCancel.ColorBaseStroke = System.Drawing.Color.FromArgb(152, 187, 213);
            this.btnCancel.ColorOn = System.Drawing.Color.FromArgb(255, 214, 78);
            this.btnCancel.ColorOnStroke = System.Drawing.Color.FromArgb(196, 177, 118);
            this.btnCancel.ColorPress = System.Drawing.Color.FromArgb(255, 128, 0);
            this.btnCancel.ColorPressStroke = System.Drawing.Color.FromArgb(128, 64, 0);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FadingSpeed = 35;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnCancel.ForeColor = System.Drawing.Color.MidnightBlue;
            this.btnCancel.GroupPos = PortalBuilder.IDEControls.RibbonMenuButton.e_groupPos.None;
            this.btnCancel.ImageLocation = PortalBuilder.IDEControls.RibbonMenuButton.e_imagelocation.None;
            this.btnCancel.ImageOffset = 2;
            this.btnCancel.IsPressed = false;
            this.btnCancel.KeepPress = false;
            this.btnCancel.Location = new System.Drawing.Point(424, 6);
            this.btnCancel.MaxImageSize = new System.Drawing.Point(0, 0);
            this.btnCancel.MenuPos = new System.Drawing.Point(0, 0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Radius = 6;
            this.btnCancel.ShowBase = PortalBuilder.IDEControls.RibbonMenuButton.e_showbase.Yes;
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.SplitButton = PortalBuilder.IDEControls.RibbonMenuButton.e_splitbutton.No;
            this.btnCancel.SplitDistance = 0;
            this.btnCancel.STR_ID = "STR_CANCEL";
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "STR_CANCEL";
            this.btnCancel.Title = "";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // oXMultilangGroupControl1
            // 
            this.oXMultilangGroupControl1.Controls.Add(this.listProcesses);
            this.oXMultilangGroupControl1.Dock = System.Windows.Forms.DockStyle.Left;
            this.oXMultilangGroupControl1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.oXMultilangGroupControl1.Location = new System.Drawing.Point(0, 0);
            this.oXMultilangGroupControl1.Name = "oXMultilangGroupControl1";
            this.oXMultilangGroupControl1.Size = new System.Drawing.Size(168, 318);
            this.oXMultilangGroupControl1.STR_ID = "STR_PROCESSES";
            this.oXMultilangGroupControl1.STRING_ID = "";
            this.oXMultilangGroupControl1.TabIndex = 1;
            this.oXMultilangGroupControl1.TabStop = false;
            this.oXMultilangGroupControl1.TextAlignment = System.Drawing.StringAlignment.Near;
            this.oXMultilangGroupControl1.TextLineAlignment = System.Drawing.StringAlignment.Center;
            this.oXMultilangGroupControl1.TitleAligment = PortalBuilder.IDEControls.TitleBoxAligment.Left;
            this.oXMultilangGroupControl1.TitleHeight = 25;
            // 
            // listProcesses
            // 
            this.listProcesses.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listProcesses.CheckBoxes = true;
            this.listProcesses.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chProcesses});
            this.listProcesses.FullRowSelect = true;
            this.listProcesses.GridLines = true;
            this.listProcesses.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listProcesses.HideSelection = false;
            this.listProcesses.Location = new System.Drawing.Point(2, 25);
            this.listProcesses.MultiSelect = false;
            this.listProcesses.Name = "listProcesses";
            this.listProcesses.Size = new System.Drawing.Size(164, 287);
            this.listProcesses.TabIndex = 0;
            this.listProcesses.UseCompatibleStateImageBehavior = false;
            this.listProcesses.View = System.Windows.Forms.View.Details;
            this.listProcesses.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.listProcesses_ItemChecked);
            // 
            // chProcesses
            // 
            this.chProcesses.Text = "Processes";
            this.chProcesses.Width = 120;
            // 
            // oXMultilangGroupControl2
            // 
            this.oXMultilangGroupControl2.Controls.Add(this.listNodes);
            this.oXMultilangGroupControl2.Dock = System.Windows.Forms.DockStyle.Left;
            this.oXMultilangGroupControl2.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.oXMultilangGroupControl2.Location = new System.Drawing.Point(168, 0);
            this.oXMultilangGroupControl2.Name = "oXMultilangGroupControl2";
            this.oXMultilangGroupControl2.Size = new System.Drawing.Size(168, 318);
            this.oXMultilangGroupControl2.STR_ID = "STR_PROCESS_NODES";
            this.oXMultilangGroupControl2.STRING_ID = "";
            this.oXMultilangGroupControl2.TabIndex = 2;
            this.oXMultilangGroupControl2.TabStop = false;
            this.oXMultilangGroupControl2.TextAlignment = System.Drawing.StringAlignment.Near;
            this.oXMultilangGroupControl2.TextLineAlignment = System.Drawing.StringAlignment.Center;
            this.oXMultilangGroupControl2.TitleAligment = PortalBuilder.IDEControls.TitleBoxAligment.Left;
            this.oXMultilangGroupControl2.TitleHeight = 25;
            // 
            // listNodes
            // 
            this.listNodes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listNodes.CheckBoxes = true;
            this.listNodes.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.listNodes.FullRowSelect = true;
            this.listNodes.GridLines = true;
            this.listNodes.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listNodes.HideSelection = false;
            this.listNodes.Location = new System.Drawing.Point(1, 25);
            this.listNodes.MultiSelect = false;
            this.listNodes.Name = "listNodes";
            this.listNodes.Size = new System.Drawing.Size(164, 287);
            this.listNodes.TabIndex = 1;
            this.listNodes.UseCompatibleStateImageBehavior = false;
            this.listNodes.View = System.Windows.Forms.View.Details;
            this.listNodes.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.listNodes_ItemChecked);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Processes";
            this.columnHeader1.Width = 120;
            // 
            // oXMultilangGroupControl3
            // 
            this.oXMultilangGroupControl3.Controls.Add(this.listTransitions);
            this.oXMultilangGroupControl3.Dock = System.Windows.Forms.DockStyle.Left;
            this.oXMultilangGroupControl3.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.oXMultilangGroupControl3.Location = new System.Drawing.Point(336, 0);
            this.oXMultilangGroupControl3.Name = "oXMultilangGroupControl3";
            this.oXMultilangGroupControl3.Size = new System.Drawing.Size(168, 318);
            this.oXMultilangGroupControl3.STR_ID = "STR_NODE_TRANSITIONS";
            this.oXMultilangGroupControl3.STRING_ID = "";
            this.oXMultilangGroupControl3.TabIndex = 3;
            this.oXMultilangGroupControl3.TabStop = false;
            this.oXMultilangGroupControl3.TextAlignment = System.Drawing.StringAlignment.Near;
            this.oXMultilangGroupControl3.TextLineAlignment = System.Drawing.StringAlignment.Center;
            this.oXMultilangGroupControl3.TitleAligment = PortalBuilder.IDEControls.TitleBoxAligment.Left;
            this.oXMultilangGroupControl3.TitleHeight = 25;
            // 
            // listTransitions
            // 
            this.listTransitions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listTransitions.CheckBoxes = true;
            this.listTransitions.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2});
            this.listTransitions.FullRowSelect = true;
            this.listTransitions.GridLines = true;
            this.listTransitions.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listTransitions.HideSelection = false;
            this.listTransitions.Location = new System.Drawing.Point(0, 25);
            this.listTransitions.MultiSelect = false;
            this.listTransitions.Name = "listTransitions";
            this.listTransitions.Size = new System.Drawing.Size(164, 287);
            this.listTransitions.TabIndex = 1;
            this.listTransitions.UseCompatibleStateImageBehavior = false;
            this.listTransitions.View = System.Windows.Forms.View.Details;
            this.listTransitions.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.listTransitions_ItemChecked);
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Processes";
            this.columnHeader2.Width = 120;
            // 
            // FrmProcessEditor
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.FromArgb(215, 215, 215);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(505, 355);
            this.Controls.Add(this.oXMultilangGroupControl3);
            this.Controls.Add(this.oXMultilangGroupControl2);
            this.Controls.Add(this.oXMultilangGroupControl1);
            this.Controls.Add(this.pnlButtons);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmProcessEditor";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.pnlButtons.ResumeLayout(false);
            this.oXMultilangGroupControl1.ResumeLayout(false);
            this.oXMultilangGroupControl2.ResumeLayout(false);
            this.oXMultilangGroupControl3.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel pnlButtons;
        private PortalBuilder.IDEControls.RibbonMenuButton btnCancel;
        private PortalBuilder.IDEControls.RibbonMenuButton btnOK;
        private PortalBuilder.IDEControls.oXMultilangGroupControl oXMultilangGroupControl1;
        private PortalBuilder.IDEControls.oXMultilangGroupControl oXMultilangGroupControl2;
        private PortalBuilder.IDEControls.oXMultilangGroupControl oXMultilangGroupControl3;
        private System.Windows.Forms.ListView listProcesses;
        private System.Windows.Forms.ColumnHeader chProcesses;
        private System.Windows.Forms.ListView listNodes;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ListView listTransitions;
        private System.Windows.Forms.ColumnHeader columnHeader2;
    }
}
