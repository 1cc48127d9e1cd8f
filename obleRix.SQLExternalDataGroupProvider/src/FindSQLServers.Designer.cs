namespace obleRix.SQLExternalDataGroupProvider
{
    partial class FindSQLServers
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FindSQLServers));
            this.cmbBoxFindSQLserver = new System.Windows.Forms.ComboBox();
            this.groupBoxConfig = new System.Windows.Forms.GroupBox();
            this.radioButtonSQL = new obleRix.IDEControls.oXMultilangRadioButton();
            this.radioButtonWIN = new obleRix.IDEControls.oXMultilangRadioButton();
            this.btnTestConnection = new PortalBuilder.IDEControls.RibbonMenuButton();
            this.pnlUser = new System.Windows.Forms.Panel();
            this.txtPass = new System.Windows.Forms.TextBox();
            this.txtUser = new System.Windows.Forms.TextBox();
            this.oXMultilangLabel5 = new PortalBuilder.IDEControls.oXMultilangLabel();
            this.oXMultilangLabel6 = new PortalBuilder.IDEControls.oXMultilangLabel();
            this.oXMultilangLabel2 = new PortalBuilder.IDEControls.oXMultilangLabel();
            this.oXMultilangLabel1 = new PortalBuilder.IDEControls.oXMultilangLabel();
            this.cmbDataBases = new System.Windows.Forms.ComboBox();
            this.oXMultilangLabel3 = new PortalBuilder.IDEControls.oXMultilangLabel();
            this.groupBoxConfig.SuspendLayout();
            this.pnlUser.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmbBoxFindSQLserver
            // 
            this.cmbBoxFindSQLserver.FormattingEnabled = true;
            this.cmbBoxFindSQLserver.Location = new System.Drawing.Point(201, 12);
            this.cmbBoxFindSQLserver.Name = "cmbBoxFindSQLserver";
            this.cmbBoxFindSQLserver.Size = new System.Drawing.Size(231, 21);
            this.cmbBoxFindSQLserver.TabIndex = 0;
            this.cmbBoxFindSQLserver.SelectedIndexChanged += new System.EventHandler(this.cmbBoxFindSQLserver_SelectedIndexChanged);
            // 
            // groupBoxConfig
            // 
            this.groupBoxConfig.Controls.Add(this.radioButtonSQL);
            this.groupBoxConfig.Controls.Add(this.radioButtonWIN);
            this.groupBoxConfig.Controls.Add(this.btnTestConnection);
            this.groupBoxConfig.Controls.Add(this.pnlUser);
            this.groupBoxConfig.Controls.Add(this.oXMultilangLabel2);
            this.groupBoxConfig.Controls.Add(this.oXMultilangLabel3);
            this.groupBoxConfig.Controls.Add(this.oXMultilangLabel1);
            this.groupBoxConfig.Controls.Add(this.cmbDataBases);
            this.groupBoxConfig.Controls.Add(this.cmbBoxFindSQLserver);
            this.groupBoxConfig.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxConfig.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.groupBoxConfig.Location = new System.Drawing.Point(0, 0);
            this.groupBoxConfig.Name = "groupBoxConfig";
            this.groupBoxConfig.Size = new System.Drawing.Size(441, 239);
            this.groupBoxConfig.TabIndex = 5;
            this.groupBoxConfig.TabStop = false;
            // 
            // radioButtonSQL
            // 
            this.radioButtonSQL.AutoSize = true;
            this.radioButtonSQL.Location = new System.Drawing.Point(39, 113);
            this.radioButtonSQL.Name = "radioButtonSQL";
            this.radioButtonSQL.Size = new System.Drawing.Size(164, 17);
            this.radioButtonSQL.STR_ID = "STR_SQLAuthenticate";
            this.radioButtonSQL.TabIndex = 14;
            this.radioButtonSQL.TabStop = true;
            this.radioButtonSQL.Text = "STR_SQLAuthenticate";
            this.radioButtonSQL.UseVisualStyleBackColor = true;
            this.radioButtonSQL.CheckedChanged += new System.EventHandler(this.radioButtonSQL_CheckedChanged);
            // 
            // radioButtonWIN
            // 
            this.radioButtonWIN.AutoSize = true;
            this.radioButtonWIN.Checked = true;
            this.radioButtonWIN.Location = new System.Drawing.Point(39, 94);
            this.radioButtonWIN.Name = "radioButtonWIN";
            this.radioButtonWIN.Size = new System.Drawing.Size(164, 17);
            this.radioButtonWIN.STR_ID = "STR_WinAuthenticate";
            this.radioButtonWIN.TabIndex = 13;
            this.radioButtonWIN.TabStop = true;
            this.radioButtonWIN.Text = "STR_WinAuthenticate";
            this.radioButtonWIN.UseVisualStyleBackColor = true;
            // 
            // btnTestConnection
            // 
            this.btnTestConnection.Arrow = PortalBuilder.IDEControls.RibbonMenuButton.e_arrow.ToRight;
            this.btnTestConnection.BackColor = System.Drawing.Color.Transparent;
            this.btnTestConnection.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
            this.btnTestConnection.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
            this.btnTestConnection.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this.btnTestConnection.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this.btnTestConnection.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnTestConnection.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.btnTestConnection.FadingSpeed = 35;
            this.btnTestConnection.FlatAppearance.BorderSize = 0;
            this.btnTestConnection.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTestConnection.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnTestConnection.ForeColor = System.Drawing.Color.MidnightBlue;
            this.btnTestConnection.GroupPos = PortalBuilder.IDEControls.RibbonMenuButton.e_groupPos.None;
            this.btnTestConnection.Image = ((System.Drawing.Image)(resources.GetObject("btnTestConnection.Image")));
            this.btnTestConnection.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnTestConnection.ImageLocation = PortalBuilder.IDEControls.RibbonMenuButton.e_imagelocation.Right;
            this.btnTestConnection.ImageOffset = 0;
            this.btnTestConnection.IsPressed = false;
            this.btnTestConnection.KeepPress = false;
            this.btnTestConnection.Location = new System.Drawing.Point(245, 205);
            this.btnTestConnection.MaxImageSize = new System.Drawing.Point(0, 0);
            this.btnTestConnection.MenuPos = new System.Drawing.Point(0, 0);
            this.btnTestConnection.Name = "btnTestConnection";
            this.btnTestConnection.Radius = 6;
            this.btnTestConnection.ShowBase = PortalBuilder.IDEControls.RibbonMenuButton.e_showbase.Yes;
            this.btnTestConnection.Size = new System.Drawing.Size(190, 24);
            this.btnTestConnection.SplitButton = PortalBuilder.IDEControls.RibbonMenuButton.e_splitbutton.No;
            this.btnTestConnection.SplitDistance = 0;
            this.btnTestConnection.STR_ID = "STR_Test_Connection";
            this.btnTestConnection.TabIndex = 12;
            this.btnTestConnection.Text = "STR_Test_Connection";
            this.btnTestConnection.Title = "";
            this.btnTestConnection.UseVisualStyleBackColor = true;
            this.btnTestConnection.Click += new System.EventHandler(this.btnTestConnection_Click);
            // 
            // pnlUser
            // 
            this.pnlUser.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlUser.Controls.Add(this.txtPass);
            this.pnlUser.Controls.Add(this.txtUser);
            this.pnlUser.Controls.Add(this.oXMultilangLabel5);
            this.pnlUser.Controls.Add(this.oXMultilangLabel6);
            this.pnlUser.Enabled = false;
            this.pnlUser.Location = new System.Drawing.Point(62, 136);
            this.pnlUser.Name = "pnlUser";
            this.pnlUser.Size = new System.Drawing.Size(373, 61);
            this.pnlUser.TabIndex = 11;
            // 
            // txtPass
            // 
            this.txtPass.Location = new System.Drawing.Point(139, 33);
            this.txtPass.Name = "txtPass";
            this.txtPass.PasswordChar = '*';
            this.txtPass.Size = new System.Drawing.Size(231, 21);
            this.txtPass.TabIndex = 13;
            this.txtPass.Validating += new System.ComponentModel.CancelEventHandler(this.txtPass_Validating);
            // 
            // txtUser
            // 
            this.txtUser.Location = new System.Drawing.Point(139, 7);
            this.txtUser.Name = "txtUser";
            this.txtUser.Size = new System.Drawing.Size(231, 21);
            this.txtUser.TabIndex = 12;
            this.txtUser.Validating += new System.ComponentModel.CancelEventHandler(this.txtUser_Validating);
            // 
            // oXMultilangLabel5
            // 
            this.oXMultilangLabel5.AutoSize = true;
            this.oXMultilangLabel5.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.oXMultilangLabel5.Location = new System.Drawing.Point(3, 10);
            this.oXMultilangLabel5.Name = "oXMultilangLabel5";
            this.oXMultilangLabel5.Size = new System.Drawing.Size(130, 13);
            this.oXMultilangLabel5.STR_ID = "STR_DatabaseUser";
            this.oXMultilangLabel5.TabIndex = 9;
            this.oXMultilangLabel5.Text = "STR_DatabaseUser";
            this.oXMultilangLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // oXMultilangLabel6
            // 
            this.oXMultilangLabel6.AutoSize = true;
            this.oXMultilangLabel6.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.oXMultilangLabel6.Location = new System.Drawing.Point(3, 37);
            this.oXMultilangLabel6.Name = "oXMultilangLabel6";
            this.oXMultilangLabel6.Size = new System.Drawing.Size(130, 13);
            this.oXMultilangLabel6.STR_ID = "STR_DatabasePass";
            this.oXMultilangLabel6.TabIndex = 10;
            this.oXMultilangLabel6.Text = "STR_DatabasePass";
            this.oXMultilangLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // oXMultilangLabel2
            // 
            this.oXMultilangLabel2.AutoSize = true;
            this.oXMultilangLabel2.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.oXMultilangLabel2.Location = new System.Drawing.Point(6, 70);
            this.oXMultilangLabel2.Name = "oXMultilangLabel2";
            this.oXMultilangLabel2.Size = new System.Drawing.Size(150, 13);
            this.oXMultilangLabel2.STR_ID = "STR_Select_Authenticate";
            this.oXMultilangLabel2.TabIndex = 6;
            this.oXMultilangLabel2.Text = "STR_Select_Authenticate";
            // 
            // oXMultilangLabel1
            // 
            this.oXMultilangLabel1.AutoSize = true;
            this.oXMultilangLabel1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.oXMultilangLabel1.Location = new System.Drawing.Point(6, 14);
            this.oXMultilangLabel1.Name = "oXMultilangLabel1";
            this.oXMultilangLabel1.Size = new System.Drawing.Size(141, 13);
            this.oXMultilangLabel1.STR_ID = "STR_Select_SQLServer";
            this.oXMultilangLabel1.TabIndex = 5;
            this.oXMultilangLabel1.Text = "STR_Select_SQLServer";
            // 
            // cmbDataBases
            // 
            this.cmbDataBases.FormattingEnabled = true;
            this.cmbDataBases.Location = new System.Drawing.Point(201, 39);
            this.cmbDataBases.Name = "cmbDataBases";
            this.cmbDataBases.Size = new System.Drawing.Size(231, 21);
            this.cmbDataBases.TabIndex = 0;
            // 
            // oXMultilangLabel3
            // 
            this.oXMultilangLabel3.AutoSize = true;
            this.oXMultilangLabel3.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.oXMultilangLabel3.Location = new System.Drawing.Point(6, 41);
            this.oXMultilangLabel3.Name = "oXMultilangLabel3";
            this.oXMultilangLabel3.Size = new System.Drawing.Size(133, 13);
            this.oXMultilangLabel3.STR_ID = "STR_Select_Database";
            this.oXMultilangLabel3.TabIndex = 5;
            this.oXMultilangLabel3.Text = "STR_Select_Database";
            // 
            // FindSQLServers
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(215)))));
            this.Controls.Add(this.groupBoxConfig);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Name = "FindSQLServers";
            this.Size = new System.Drawing.Size(441, 239);
            this.groupBoxConfig.ResumeLayout(false);
            this.groupBoxConfig.PerformLayout();
            this.pnlUser.ResumeLayout(false);
            this.pnlUser.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ComboBox cmbBoxFindSQLserver;
        private System.Windows.Forms.GroupBox groupBoxConfig;
        private PortalBuilder.IDEControls.oXMultilangLabel oXMultilangLabel1;
        private PortalBuilder.IDEControls.oXMultilangLabel oXMultilangLabel2;
        private PortalBuilder.IDEControls.oXMultilangLabel oXMultilangLabel6;
        private PortalBuilder.IDEControls.oXMultilangLabel oXMultilangLabel5;
        private System.Windows.Forms.Panel pnlUser;
        private System.Windows.Forms.TextBox txtPass;
        private System.Windows.Forms.TextBox txtUser;
        private PortalBuilder.IDEControls.RibbonMenuButton btnTestConnection;
        private obleRix.IDEControls.oXMultilangRadioButton radioButtonSQL;
        private obleRix.IDEControls.oXMultilangRadioButton radioButtonWIN;
        private PortalBuilder.IDEControls.oXMultilangLabel oXMultilangLabel3;
        private System.Windows.Forms.ComboBox cmbDataBases;
    }
}
