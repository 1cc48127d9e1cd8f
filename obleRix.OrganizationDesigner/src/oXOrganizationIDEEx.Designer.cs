namespace PortalBuilder.OrganizationDesigner
{
    partial class oXOrganizationIDEEx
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
            PortalBuilder.IDE.oXPortalManager.Manager.AccountAdded -= new PortalBuilder.PortalManager.AccountChangeDelegate(Manager_AccountAdded);
            PortalBuilder.IDE.oXPortalManager.Manager.AccountDeleted -= new PortalBuilder.PortalManager.AccountChangeDelegate(Manager_AccountDeleted);

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(oXOrganizationIDEEx));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabOrganization = new System.Windows.Forms.TabPage();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.trOrganization = new System.Windows.Forms.TreeView();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbAddUnit = new System.Windows.Forms.ToolStripButton();
            this.tsbRemoveUnit = new System.Windows.Forms.ToolStripButton();
            this.tabEmployees = new System.Windows.Forms.TabPage();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.trPersons = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.tsbAddPerson = new System.Windows.Forms.ToolStripButton();
            this.tsbRemovePerson = new System.Windows.Forms.ToolStripButton();
            this.cmUnitOpen = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmiUnitOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiUnitSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.cmiDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.cmAccounts = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmiAccountOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.cmiAccountDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.tabControl1.SuspendLayout();
            this.tabOrganization.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.tabEmployees.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.cmUnitOpen.SuspendLayout();
            this.cmAccounts.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabOrganization);
            this.tabControl1.Controls.Add(this.tabEmployees);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(878, 708);
            this.tabControl1.TabIndex = 0;
            // 
            // tabOrganization
            // 
            this.tabOrganization.AutoScroll = true;
            this.tabOrganization.Controls.Add(this.splitContainer1);
            this.tabOrganization.Location = new System.Drawing.Point(4, 22);
            this.tabOrganization.Name = "tabOrganization";
            this.tabOrganization.Padding = new System.Windows.Forms.Padding(3);
            this.tabOrganization.Size = new System.Drawing.Size(870, 682);
            this.tabOrganization.TabIndex = 0;
            this.tabOrganization.Text = "Organization";
            this.tabOrganization.UseVisualStyleBackColor = true;
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(215)))));
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(3, 3);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.trOrganization);
            this.splitContainer1.Panel1.Controls.Add(this.toolStrip1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.AutoScroll = true;
            this.splitContainer1.Size = new System.Drawing.Size(864, 676);
            this.splitContainer1.SplitterDistance = 207;
            this.splitContainer1.TabIndex = 0;
            // 
            // trOrganization
            // 
            this.trOrganization.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trOrganization.HideSelection = false;
            this.trOrganization.ImageIndex = 0;
            this.trOrganization.ImageList = this.imageList2;
            this.trOrganization.Location = new System.Drawing.Point(0, 25);
            this.trOrganization.Name = "trOrganization";
            this.trOrganization.SelectedImageIndex = 0;
            this.trOrganization.Size = new System.Drawing.Size(207, 651);
            this.trOrganization.TabIndex = 0;
            this.trOrganization.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.trOrganization_AfterSelect);
            this.trOrganization.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.trOrganization_NodeMouseClick);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbAddUnit,
            this.tsbRemoveUnit});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(207, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsbAddUnit
            // 
            this.tsbAddUnit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbAddUnit.Image = global::PortalBuilder.OrganizationDesigner.Properties.Resources.Add;
            this.tsbAddUnit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAddUnit.Name = "tsbAddUnit";
            this.tsbAddUnit.Size = new System.Drawing.Size(23, 22);
            this.tsbAddUnit.Text = "toolStripButton1";
            this.tsbAddUnit.Click += new System.EventHandler(this.tsbAddUnit_Click);
            // 
            // tsbRemoveUnit
            // 
            this.tsbRemoveUnit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbRemoveUnit.Image = global::PortalBuilder.OrganizationDesigner.Properties.Resources.Remove;
            this.tsbRemoveUnit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRemoveUnit.Name = "tsbRemoveUnit";
            this.tsbRemoveUnit.Size = new System.Drawing.Size(23, 22);
            this.tsbRemoveUnit.Text = "toolStripButton1";
            this.tsbRemoveUnit.Click += new System.EventHandler(this.tsbRemoveUnit_Click);
            // 
            // tabEmployees
            // 
            this.tabEmployees.Controls.Add(this.splitContainer2);
            this.tabEmployees.Location = new System.Drawing.Point(4, 22);
            this.tabEmployees.Name = "tabEmployees";
            this.tabEmployees.Padding = new System.Windows.Forms.Padding(3);
            this.tabEmployees.Size = new System.Drawing.Size(870, 682);
            this.tabEmployees.TabIndex = 1;
            this.tabEmployees.Text = "Employees";
            this.tabEmployees.UseVisualStyleBackColor = true;
            // 
            // splitContainer2
            // 
            this.splitContainer2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(215)))));
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(3, 3);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(215)))));
            this.splitContainer2.Panel1.Controls.Add(this.trPersons);
            this.splitContainer2.Panel1.Controls.Add(this.toolStrip2);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(215)))));
            this.splitContainer2.Size = new System.Drawing.Size(864, 676);
            this.splitContainer2.SplitterDistance = 207;
            this.splitContainer2.TabIndex = 0;
            // 
            // trPersons
            // 
            this.trPersons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trPersons.HideSelection = false;
            this.trPersons.ImageIndex = 0;
            this.trPersons.ImageList = this.imageList1;
            this.trPersons.Location = new System.Drawing.Point(0, 25);
            this.trPersons.Name = "trPersons";
            this.trPersons.SelectedImageIndex = 0;
            this.trPersons.Size = new System.Drawing.Size(207, 651);
            this.trPersons.TabIndex = 2;
            this.trPersons.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.trPersons_AfterSelect);
            this.trPersons.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.trPersons_NodeMouseClick);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "users.png");
            this.imageList1.Images.SetKeyName(1, "user_m.png");
            // 
            // toolStrip2
            // 
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbAddPerson,
            this.tsbRemovePerson});
            this.toolStrip2.Location = new System.Drawing.Point(0, 0);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(207, 25);
            this.toolStrip2.TabIndex = 3;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // tsbAddPerson
            // 
            this.tsbAddPerson.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbAddPerson.Image = global::PortalBuilder.OrganizationDesigner.Properties.Resources.Add;
            this.tsbAddPerson.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAddPerson.Name = "tsbAddPerson";
            this.tsbAddPerson.Size = new System.Drawing.Size(23, 22);
            this.tsbAddPerson.Text = "toolStripButton1";
            this.tsbAddPerson.Click += new System.EventHandler(this.tsbAddPerson_Click);
            // 
            // tsbRemovePerson
            // 
            this.tsbRemovePerson.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbRemovePerson.Image = global::PortalBuilder.OrganizationDesigner.Properties.Resources.Remove;
            this.tsbRemovePerson.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRemovePerson.Name = "tsbRemovePerson";
            this.tsbRemovePerson.Size = new System.Drawing.Size(23, 22);
            this.tsbRemovePerson.Text = "toolStripButton1";
            this.tsbRemovePerson.Click += new System.EventHandler(this.tsbRemovePerson_Click);
            // 
            // cmUnitOpen
            // 
            this.cmUnitOpen.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmiUnitOpen,
            this.cmiUnitSeparator,
            this.cmiDelete});
            this.cmUnitOpen.Name = "cmUnitOpen";
            this.cmUnitOpen.Size = new System.Drawing.Size(117, 54);
            this.cmUnitOpen.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.cmUnitOpen_ItemClicked);
            // 
            // cmiUnitOpen
            // 
            this.cmiUnitOpen.Name = "cmiUnitOpen";
            this.cmiUnitOpen.Size = new System.Drawing.Size(116, 22);
            this.cmiUnitOpen.Text = "&Open";
            // 
            // cmiUnitSeparator
            // 
            this.cmiUnitSeparator.Name = "cmiUnitSeparator";
            this.cmiUnitSeparator.Size = new System.Drawing.Size(113, 6);
            // 
            // cmiDelete
            // 
            this.cmiDelete.Name = "cmiDelete";
            this.cmiDelete.Size = new System.Drawing.Size(116, 22);
            this.cmiDelete.Text = "&Delete";
            // 
            // cmAccounts
            // 
            this.cmAccounts.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmiAccountOpen,
            this.toolStripSeparator1,
            this.cmiAccountDelete});
            this.cmAccounts.Name = "cmAccounts";
            this.cmAccounts.Size = new System.Drawing.Size(180, 54);
            this.cmAccounts.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.cmAccounts_ItemClicked);
            // 
            // cmiAccountOpen
            // 
            this.cmiAccountOpen.Name = "cmiAccountOpen";
            this.cmiAccountOpen.Size = new System.Drawing.Size(179, 22);
            this.cmiAccountOpen.Text = "toolStripMenuItem1";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(176, 6);
            // 
            // cmiAccountDelete
            // 
            this.cmiAccountDelete.Name = "cmiAccountDelete";
            this.cmiAccountDelete.Size = new System.Drawing.Size(179, 22);
            this.cmiAccountDelete.Text = "toolStripMenuItem1";
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "Organisation.png");
            this.imageList2.Images.SetKeyName(1, "Organisation unit.png");
            // 
            // oXOrganizationIDEEx
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(215)))));
            this.Controls.Add(this.tabControl1);
            this.Name = "oXOrganizationIDEEx";
            this.Size = new System.Drawing.Size(878, 708);
            this.tabControl1.ResumeLayout(false);
            this.tabOrganization.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.tabEmployees.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.ResumeLayout(false);
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.cmUnitOpen.ResumeLayout(false);
            this.cmAccounts.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #region Private Controls
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabOrganization;
        private System.Windows.Forms.TabPage tabEmployees;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TreeView trOrganization;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsbAddUnit;
        private System.Windows.Forms.ToolStripButton tsbRemoveUnit;
        private System.Windows.Forms.ContextMenuStrip cmUnitOpen;
        private System.Windows.Forms.ToolStripMenuItem cmiUnitOpen;
        private System.Windows.Forms.ToolStripSeparator cmiUnitSeparator;
        private System.Windows.Forms.ToolStripMenuItem cmiDelete;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.TreeView trPersons;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripButton tsbAddPerson;
        private System.Windows.Forms.ToolStripButton tsbRemovePerson;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ContextMenuStrip cmAccounts;
        private System.Windows.Forms.ToolStripMenuItem cmiAccountOpen;
        private System.Windows.Forms.ToolStripMenuItem cmiAccountDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ImageList imageList2;
        #endregion
    }
}
