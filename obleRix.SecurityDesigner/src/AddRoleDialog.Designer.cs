namespace PortalBuilder.SecurityDesigner
{
    partial class AddRoleDialog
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
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabRole = new System.Windows.Forms.TabPage();
            this.chkRoleIsActive = new System.Windows.Forms.CheckBox();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.oXMultilangLabel2 = new PortalBuilder.IDEControls.oXMultilangLabel();
            this.txtName = new System.Windows.Forms.TextBox();
            this.oXMultilangLabel1 = new PortalBuilder.IDEControls.oXMultilangLabel();
            this.tabMembers = new System.Windows.Forms.TabPage();
            this.btnRemoveMember = new PortalBuilder.IDEControls.RibbonMenuButton();
            this.btnAddMember = new PortalBuilder.IDEControls.RibbonMenuButton();
            this.lstMembers = new System.Windows.Forms.ListView();
            this.clmMName = new System.Windows.Forms.ColumnHeader();
            this.clmMDescription = new System.Windows.Forms.ColumnHeader();
            this.tabPermissions = new System.Windows.Forms.TabPage();
            this.btnAddPermission = new PortalBuilder.IDEControls.RibbonMenuButton();
            this.lstPermissions = new System.Windows.Forms.ListView();
            this.clmPName = new System.Windows.Forms.ColumnHeader();
            this.clmPDescription = new System.Windows.Forms.ColumnHeader();
            this.tabControl.SuspendLayout();
            this.tabRole.SuspendLayout();
            this.tabMembers.SuspendLayout();
            this.tabPermissions.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabRole);
            this.tabControl.Controls.Add(this.tabMembers);
            this.tabControl.Controls.Add(this.tabPermissions);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(430, 330);
            this.tabControl.TabIndex = 10;
            // 
            // tabRole
            // 
            this.tabRole.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(215)))));
            this.tabRole.Controls.Add(this.chkRoleIsActive);
            this.tabRole.Controls.Add(this.txtDescription);
            this.tabRole.Controls.Add(this.oXMultilangLabel2);
            this.tabRole.Controls.Add(this.txtName);
            this.tabRole.Controls.Add(this.oXMultilangLabel1);
            this.tabRole.Location = new System.Drawing.Point(4, 22);
            this.tabRole.Name = "tabRole";
            this.tabRole.Padding = new System.Windows.Forms.Padding(3);
            this.tabRole.Size = new System.Drawing.Size(422, 304);
            this.tabRole.TabIndex = 0;
            this.tabRole.Text = "Role";
            // 
            // chkRoleIsActive
            // 
            this.chkRoleIsActive.AutoSize = true;
            this.chkRoleIsActive.Checked = true;
            this.chkRoleIsActive.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkRoleIsActive.Location = new System.Drawing.Point(8, 116);
            this.chkRoleIsActive.Name = "chkRoleIsActive";
            this.chkRoleIsActive.Size = new System.Drawing.Size(90, 17);
            this.chkRoleIsActive.TabIndex = 8;
            this.chkRoleIsActive.Text = "Role is active";
            this.chkRoleIsActive.UseVisualStyleBackColor = true;
            // 
            // txtDescription
            // 
            this.txtDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDescription.Location = new System.Drawing.Point(120, 56);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(272, 20);
            this.txtDescription.TabIndex = 7;
            // 
            // oXMultilangLabel2
            // 
            this.oXMultilangLabel2.AutoSize = true;
            this.oXMultilangLabel2.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.oXMultilangLabel2.Location = new System.Drawing.Point(5, 59);
            this.oXMultilangLabel2.Name = "oXMultilangLabel2";
            this.oXMultilangLabel2.Size = new System.Drawing.Size(119, 13);
            this.oXMultilangLabel2.STR_ID = "STR_DESCRIPTION";
            this.oXMultilangLabel2.TabIndex = 6;
            this.oXMultilangLabel2.Text = "STR_DESCRIPTION";
            // 
            // txtName
            // 
            this.txtName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtName.Location = new System.Drawing.Point(120, 26);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(272, 20);
            this.txtName.TabIndex = 5;
            this.txtName.TextChanged += new System.EventHandler(this.txtName_TextChanged);
            // 
            // oXMultilangLabel1
            // 
            this.oXMultilangLabel1.AutoSize = true;
            this.oXMultilangLabel1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.oXMultilangLabel1.Location = new System.Drawing.Point(5, 29);
            this.oXMultilangLabel1.Name = "oXMultilangLabel1";
            this.oXMultilangLabel1.Size = new System.Drawing.Size(69, 13);
            this.oXMultilangLabel1.STR_ID = "STR_NAME";
            this.oXMultilangLabel1.TabIndex = 4;
            this.oXMultilangLabel1.Text = "STR_NAME";
            // 
            // tabMembers
            // 
            this.tabMembers.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(215)))));
            this.tabMembers.Controls.Add(this.btnRemoveMember);
            this.tabMembers.Controls.Add(this.btnAddMember);
            this.tabMembers.Controls.Add(this.lstMembers);
            this.tabMembers.Location = new System.Drawing.Point(4, 22);
            this.tabMembers.Name = "tabMembers";
            this.tabMembers.Padding = new System.Windows.Forms.Padding(3);
            this.tabMembers.Size = new System.Drawing.Size(422, 304);
            this.tabMembers.TabIndex = 1;
            this.tabMembers.Text = "Members";
            // 
            // btnRemoveMember
            // 
            this.btnRemoveMember.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRemoveMember.Arrow = PortalBuilder.IDEControls.RibbonMenuButton.e_arrow.None;
            this.btnRemoveMember.BackColor = System.Drawing.Color.Transparent;
            this.btnRemoveMember.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
            this.btnRemoveMember.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
            this.btnRemoveMember.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this.btnRemoveMember.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this.btnRemoveMember.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnRemoveMember.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.btnRemoveMember.Enabled = false;
            this.btnRemoveMember.FadingSpeed = 35;
            this.btnRemoveMember.FlatAppearance.BorderSize = 0;
            this.btnRemoveMember.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRemoveMember.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnRemoveMember.ForeColor = System.Drawing.Color.MidnightBlue;
            this.btnRemoveMember.GroupPos = PortalBuilder.IDEControls.RibbonMenuButton.e_groupPos.None;
            this.btnRemoveMember.Image = global::PortalBuilder.SecurityDesigner.Properties.Resources.Remove;
            this.btnRemoveMember.ImageLocation = PortalBuilder.IDEControls.RibbonMenuButton.e_imagelocation.Left;
            this.btnRemoveMember.ImageOffset = 2;
            this.btnRemoveMember.IsPressed = false;
            this.btnRemoveMember.KeepPress = false;
            this.btnRemoveMember.Location = new System.Drawing.Point(110, 273);
            this.btnRemoveMember.MaxImageSize = new System.Drawing.Point(0, 0);
            this.btnRemoveMember.MenuPos = new System.Drawing.Point(0, 0);
            this.btnRemoveMember.Name = "btnRemoveMember";
            this.btnRemoveMember.Radius = 6;
            this.btnRemoveMember.ShowBase = PortalBuilder.IDEControls.RibbonMenuButton.e_showbase.Yes;
            this.btnRemoveMember.Size = new System.Drawing.Size(98, 25);
            this.btnRemoveMember.SplitButton = PortalBuilder.IDEControls.RibbonMenuButton.e_splitbutton.No;
            this.btnRemoveMember.SplitDistance = 0;
            this.btnRemoveMember.STR_ID = "STR_REMOVE_USER";
            this.btnRemoveMember.TabIndex = 4;
            this.btnRemoveMember.Text = "STR_REMOVE_USER";
            this.btnRemoveMember.Title = "";
            this.btnRemoveMember.UseVisualStyleBackColor = true;
            this.btnRemoveMember.Click += new System.EventHandler(this.btnRemoveMember_Click);
            // 
            // btnAddMember
            // 
            this.btnAddMember.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAddMember.Arrow = PortalBuilder.IDEControls.RibbonMenuButton.e_arrow.None;
            this.btnAddMember.BackColor = System.Drawing.Color.Transparent;
            this.btnAddMember.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
            this.btnAddMember.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
            this.btnAddMember.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this.btnAddMember.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this.btnAddMember.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnAddMember.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.btnAddMember.FadingSpeed = 35;
            this.btnAddMember.FlatAppearance.BorderSize = 0;
            this.btnAddMember.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAddMember.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnAddMember.ForeColor = System.Drawing.Color.MidnightBlue;
            this.btnAddMember.GroupPos = PortalBuilder.IDEControls.RibbonMenuButton.e_groupPos.None;
            this.btnAddMember.Image = global::PortalBuilder.SecurityDesigner.Properties.Resources.Add;
            this.btnAddMember.ImageLocation = PortalBuilder.IDEControls.RibbonMenuButton.e_imagelocation.Left;
            this.btnAddMember.ImageOffset = 2;
            this.btnAddMember.IsPressed = false;
            this.btnAddMember.KeepPress = false;
            this.btnAddMember.Location = new System.Drawing.Point(6, 273);
            this.btnAddMember.MaxImageSize = new System.Drawing.Point(0, 0);
            this.btnAddMember.MenuPos = new System.Drawing.Point(0, 0);
            this.btnAddMember.Name = "btnAddMember";
            this.btnAddMember.Radius = 6;
            this.btnAddMember.ShowBase = PortalBuilder.IDEControls.RibbonMenuButton.e_showbase.Yes;
            this.btnAddMember.Size = new System.Drawing.Size(98, 25);
            this.btnAddMember.SplitButton = PortalBuilder.IDEControls.RibbonMenuButton.e_splitbutton.No;
            this.btnAddMember.SplitDistance = 0;
            this.btnAddMember.STR_ID = "STR_ADD_USER";
            this.btnAddMember.TabIndex = 3;
            this.btnAddMember.Text = "STR_ADD_USER";
            this.btnAddMember.Title = "";
            this.btnAddMember.UseVisualStyleBackColor = true;
            this.btnAddMember.Click += new System.EventHandler(this.btnAddMember_Click);
            // 
            // lstMembers
            // 
            this.lstMembers.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lstMembers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.clmMName,
            this.clmMDescription});
            this.lstMembers.FullRowSelect = true;
            this.lstMembers.GridLines = true;
            this.lstMembers.Location = new System.Drawing.Point(6, 6);
            this.lstMembers.Name = "lstMembers";
            this.lstMembers.Size = new System.Drawing.Size(410, 261);
            this.lstMembers.TabIndex = 0;
            this.lstMembers.UseCompatibleStateImageBehavior = false;
            this.lstMembers.View = System.Windows.Forms.View.Details;
            this.lstMembers.SelectedIndexChanged += new System.EventHandler(this.lstMembers_SelectedIndexChanged);
            this.lstMembers.Leave += new System.EventHandler(this.lstMembers_Leave);
            // 
            // clmMName
            // 
            this.clmMName.Text = "Name";
            this.clmMName.Width = 133;
            // 
            // clmMDescription
            // 
            this.clmMDescription.Text = "Description";
            this.clmMDescription.Width = 246;
            // 
            // tabPermissions
            // 
            this.tabPermissions.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(215)))));
            this.tabPermissions.Controls.Add(this.btnAddPermission);
            this.tabPermissions.Controls.Add(this.lstPermissions);
            this.tabPermissions.Location = new System.Drawing.Point(4, 22);
            this.tabPermissions.Name = "tabPermissions";
            this.tabPermissions.Padding = new System.Windows.Forms.Padding(3);
            this.tabPermissions.Size = new System.Drawing.Size(422, 304);
            this.tabPermissions.TabIndex = 2;
            this.tabPermissions.Text = "Permissions";
            // 
            // btnAddPermission
            // 
            this.btnAddPermission.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAddPermission.Arrow = PortalBuilder.IDEControls.RibbonMenuButton.e_arrow.None;
            this.btnAddPermission.BackColor = System.Drawing.Color.Transparent;
            this.btnAddPermission.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
            this.btnAddPermission.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
            this.btnAddPermission.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this.btnAddPermission.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this.btnAddPermission.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnAddPermission.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.btnAddPermission.FadingSpeed = 35;
            this.btnAddPermission.FlatAppearance.BorderSize = 0;
            this.btnAddPermission.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAddPermission.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnAddPermission.ForeColor = System.Drawing.Color.MidnightBlue;
            this.btnAddPermission.GroupPos = PortalBuilder.IDEControls.RibbonMenuButton.e_groupPos.None;
            this.btnAddPermission.Image = global::PortalBuilder.SecurityDesigner.Properties.Resources.Add;
            this.btnAddPermission.ImageLocation = PortalBuilder.IDEControls.RibbonMenuButton.e_imagelocation.Left;
            this.btnAddPermission.ImageOffset = 2;
            this.btnAddPermission.IsPressed = false;
            this.btnAddPermission.KeepPress = false;
            this.btnAddPermission.Location = new System.Drawing.Point(6, 273);
            this.btnAddPermission.MaxImageSize = new System.Drawing.Point(0, 0);
            this.btnAddPermission.MenuPos = new System.Drawing.Point(0, 0);
            this.btnAddPermission.Name = "btnAddPermission";
            this.btnAddPermission.Radius = 6;
            this.btnAddPermission.ShowBase = PortalBuilder.IDEControls.RibbonMenuButton.e_showbase.Yes;
            this.btnAddPermission.Size = new System.Drawing.Size(98, 25);
            this.btnAddPermission.SplitButton = PortalBuilder.IDEControls.RibbonMenuButton.e_splitbutton.No;
            this.btnAddPermission.SplitDistance = 0;
            this.btnAddPermission.STR_ID = "STR_ADD";
            this.btnAddPermission.TabIndex = 1;
            this.btnAddPermission.Text = "STR_ADD";
            this.btnAddPermission.Title = "";
            this.btnAddPermission.UseVisualStyleBackColor = true;
            this.btnAddPermission.Click += new System.EventHandler(this.btnAddPermission_Click);
            // 
            // lstPermissions
            // 
            this.lstPermissions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lstPermissions.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.clmPName,
            this.clmPDescription});
            this.lstPermissions.FullRowSelect = true;
            this.lstPermissions.GridLines = true;
            this.lstPermissions.Location = new System.Drawing.Point(6, 6);
            this.lstPermissions.Name = "lstPermissions";
            this.lstPermissions.Size = new System.Drawing.Size(410, 261);
            this.lstPermissions.TabIndex = 0;
            this.lstPermissions.UseCompatibleStateImageBehavior = false;
            this.lstPermissions.View = System.Windows.Forms.View.Details;
            // 
            // clmPName
            // 
            this.clmPName.Text = "Name";
            this.clmPName.Width = 133;
            // 
            // clmPDescription
            // 
            this.clmPDescription.Text = "Description";
            this.clmPDescription.Width = 246;
            // 
            // AddRoleDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(215)))));
            this.Controls.Add(this.tabControl);
            this.Name = "AddRoleDialog";
            this.Size = new System.Drawing.Size(430, 330);
            this.tabControl.ResumeLayout(false);
            this.tabRole.ResumeLayout(false);
            this.tabRole.PerformLayout();
            this.tabMembers.ResumeLayout(false);
            this.tabPermissions.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabRole;
        private System.Windows.Forms.CheckBox chkRoleIsActive;
        private System.Windows.Forms.TextBox txtDescription;
        private PortalBuilder.IDEControls.oXMultilangLabel oXMultilangLabel2;
        private System.Windows.Forms.TextBox txtName;
        private PortalBuilder.IDEControls.oXMultilangLabel oXMultilangLabel1;
        private System.Windows.Forms.TabPage tabMembers;
        private System.Windows.Forms.TabPage tabPermissions;
        private PortalBuilder.IDEControls.RibbonMenuButton btnAddPermission;
        private System.Windows.Forms.ListView lstPermissions;
        private System.Windows.Forms.ColumnHeader clmPName;
        private System.Windows.Forms.ColumnHeader clmPDescription;
        private System.Windows.Forms.ListView lstMembers;
        private System.Windows.Forms.ColumnHeader clmMName;
        private System.Windows.Forms.ColumnHeader clmMDescription;
        private PortalBuilder.IDEControls.RibbonMenuButton btnRemoveMember;
        private PortalBuilder.IDEControls.RibbonMenuButton btnAddMember;
    }
}
