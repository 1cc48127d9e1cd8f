/*
 * A wizard page that checks the local web server once, shows an icon for its state, and lets the
 * user edit the portal application's virtual folder, ASP timeouts, directory browsing and
 * anonymous access settings. Initialize takes the shared state collection, pulls the application
 * object out of it, applies the virtual folder defaults and fills the controls. Each control's
 * change handler writes its value straight back into that same object, so the object always holds
 * what the page shows. The virtual folder handler also switches the installer's Next command
 * through the state's "INSTALLER" entry. Commit passes the application to IISManager.Register and
 * then saves the chosen folder.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PortalBuilder.Base;
using PortalBuilder.IDEControls;
using PortalBuilder.PortalInstaler.Properties;
using System.Security.Principal;
using Microsoft.Win32;
using System.Web.Configuration;
using System.Resources;

namespace PortalBuilder.PortalInstaler
{
	/// <summary>
	/// Wizard page for the web server: shows its state, edits the virtual folder and ASP settings
	/// of the portal application, and registers the folder on commit.
	/// </summary>
	public class ucIISManager : PortalBuilder.PortalInstaler.BaseInstallerTab
	{
		/// <summary>
		/// Owns the image list created in InitializeComponent, so Dispose releases it along with
		/// the page.
		/// </summary>
		private Container components = null;

		/// <summary>
		/// Taken from the state collection in Initialize and shared by reference, so edits here are
		/// seen by whoever else holds it; every handler skips writing while it is null.
		/// </summary>
		private PortalApplication m_PortalApplication = null;
		/// <summary>
		/// Kept so txtVirtualDirectory_TextChanged can look up the installer; that handler reads it
		/// without a null check.
		/// </summary>
		private ConfigCollection m_State = null;
		/// <summary>
		/// Filled once by Initialize; both fill methods decide from its Exsist and State whether
		/// the panel can be edited.
		/// </summary>
		private IIServer m_IIServer = null;

		private Panel pnlIISState;
		
		private PictureBox pbIISState;
		private ImageList imgList;
		private Label lblIISName;
		private Panel pnlConfig;
		private TextBox txtVirtualDirectory;
		private obleRix.IDEControls.oXMultilangCheckBox chkBoxDirectoryBrowsing;
		private oXMultilangLabel oXMultilangLabel1;
		private oXMultilangLabel oXMultilangLabel4;
		private NumericUpDown scriptTimeout;
		private NumericUpDown sessionTimeout;
		private oXMultilangLabel oXMultilangLabel3;
		private oXMultilangLabel oXMultilangLabel2;
		private oXMultilangLabel oXMultilangLabel6;
		private oXMultilangLabel oXMultilangLabel5;
		private oXMultilangLabel oXMultilangLabel7;
		private obleRix.IDEControls.oXMultilangCheckBox chkBoxImpersonateAnonymous;
		private GroupBox groupBox1;
		private TextBox txtPass;
		private TextBox txtUser;

		private oXMultilangLabel oXMultilangLabel8;
		private oXMultilangLabel oXMultilangLabel9;
		private obleRix.IDEControls.oXMultilangCheckBox chkBoxAnonymousAccess;
		
		public ucIISManager()
		{
			InitializeComponent();	
			m_Index = 3;
			m_Image = PortalBuilder.PortalInstaler.Properties.Resource.IIS_config;
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucIISManager));
			this.pnlIISState = new System.Windows.Forms.Panel();
			this.lblIISName = new System.Windows.Forms.Label();
			this.pbIISState = new System.Windows.Forms.PictureBox();
			this.imgList = new System.Windows.Forms.ImageList(this.components);
			this.pnlConfig = new System.Windows.Forms.Panel();
			this.chkBoxImpersonateAnonymous = new obleRix.IDEControls.oXMultilangCheckBox();
			this.chkBoxAnonymousAccess = new obleRix.IDEControls.oXMultilangCheckBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.txtPass = new System.Windows.Forms.TextBox();
			this.txtUser = new System.Windows.Forms.TextBox();
			this.oXMultilangLabel8 = new PortalBuilder.IDEControls.oXMultilangLabel();
			this.oXMultilangLabel9 = new PortalBuilder.IDEControls.oXMultilangLabel();
			this.oXMultilangLabel7 = new PortalBuilder.IDEControls.oXMultilangLabel();
			this.oXMultilangLabel6 = new PortalBuilder.IDEControls.oXMultilangLabel();
			this.oXMultilangLabel5 = new PortalBuilder.IDEControls.oXMultilangLabel();
			this.oXMultilangLabel4 = new PortalBuilder.IDEControls.oXMultilangLabel();
			this.scriptTimeout = new System.Windows.Forms.NumericUpDown();
			this.sessionTimeout = new System.Windows.Forms.NumericUpDown();
			this.oXMultilangLabel3 = new PortalBuilder.IDEControls.oXMultilangLabel();
			this.oXMultilangLabel2 = new PortalBuilder.IDEControls.oXMultilangLabel();
			this.txtVirtualDirectory = new System.Windows.Forms.TextBox();
			this.chkBoxDirectoryBrowsing = new obleRix.IDEControls.oXMultilangCheckBox();
			this.oXMultilangLabel1 = new PortalBuilder.IDEControls.oXMultilangLabel();
			this.pnlIISState.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbIISState)).BeginInit();
			this.pnlConfig.SuspendLayout();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.scriptTimeout)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sessionTimeout)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlIISState
			// 
			this.pnlIISState.Controls.Add(this.lblIISName);
			this.pnlIISState.Controls.Add(this.pbIISState);
			this.pnlIISState.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlIISState.Location = new System.Drawing.Point(0, 50);
			this.pnlIISState.Name = "pnlIISState";
			this.pnlIISState.Padding = new System.Windows.Forms.Padding(2);
			this.pnlIISState.Size = new System.Drawing.Size(400, 39);
			this.pnlIISState.TabIndex = 0;
			// 
			// lblIISName
			// 
			this.lblIISName.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblIISName.Location = new System.Drawing.Point(37, 2);
			this.lblIISName.Margin = new System.Windows.Forms.Padding(10, 0, 3, 0);
			this.lblIISName.Name = "lblIISName";
			this.lblIISName.Size = new System.Drawing.Size(361, 35);
			this.lblIISName.TabIndex = 1;
			this.lblIISName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pbIISState
			// 
			this.pbIISState.Dock = System.Windows.Forms.DockStyle.Left;
			this.pbIISState.Location = new System.Drawing.Point(2, 2);
			this.pbIISState.Margin = new System.Windows.Forms.Padding(0);
			this.pbIISState.Name = "pbIISState";
			this.pbIISState.Size = new System.Drawing.Size(35, 35);
			this.pbIISState.TabIndex = 0;
			this.pbIISState.TabStop = false;
			// 
			// imgList
			// 
			this.imgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgList.ImageStream")));
			this.imgList.TransparentColor = System.Drawing.Color.Transparent;
			this.imgList.Images.SetKeyName(0, "IIS nema.png");
			this.imgList.Images.SetKeyName(1, "IIS play.png");
			this.imgList.Images.SetKeyName(2, "IIS stop.png");
			// 
			// pnlConfig
			// 
			this.pnlConfig.Controls.Add(this.chkBoxImpersonateAnonymous);
			this.pnlConfig.Controls.Add(this.chkBoxAnonymousAccess);
			this.pnlConfig.Controls.Add(this.groupBox1);
			this.pnlConfig.Controls.Add(this.oXMultilangLabel7);
			this.pnlConfig.Controls.Add(this.oXMultilangLabel6);
			this.pnlConfig.Controls.Add(this.oXMultilangLabel5);
			this.pnlConfig.Controls.Add(this.oXMultilangLabel4);
			this.pnlConfig.Controls.Add(this.scriptTimeout);
			this.pnlConfig.Controls.Add(this.sessionTimeout);
			this.pnlConfig.Controls.Add(this.oXMultilangLabel3);
			this.pnlConfig.Controls.Add(this.oXMultilangLabel2);
			this.pnlConfig.Controls.Add(this.txtVirtualDirectory);
			this.pnlConfig.Controls.Add(this.chkBoxDirectoryBrowsing);
			this.pnlConfig.Controls.Add(this.oXMultilangLabel1);
			this.pnlConfig.Cursor = System.Windows.Forms.Cursors.Default;
			this.pnlConfig.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlConfig.Location = new System.Drawing.Point(0, 89);
			this.pnlConfig.Name = "pnlConfig";
			this.pnlConfig.Size = new System.Drawing.Size(400, 271);
			this.pnlConfig.TabIndex = 1;
			// 
			// chkBoxImpersonateAnonymous
			// 
			this.chkBoxImpersonateAnonymous.AutoSize = true;
			this.chkBoxImpersonateAnonymous.Location = new System.Drawing.Point(37, 135);
			this.chkBoxImpersonateAnonymous.Name = "chkBoxImpersonateAnonymous";
			this.chkBoxImpersonateAnonymous.Size = new System.Drawing.Size(236, 17);
			this.chkBoxImpersonateAnonymous.STR_ID = "STR_Impersonate_Anonymous_User";
			this.chkBoxImpersonateAnonymous.TabIndex = 10;
			this.chkBoxImpersonateAnonymous.Text = "STR_Impersonate_Anonymous_User";
			this.chkBoxImpersonateAnonymous.UseVisualStyleBackColor = true;
			this.chkBoxImpersonateAnonymous.CheckedChanged += new System.EventHandler(this.chkBoxImpersonateAnonymous_CheckedChanged);
			// 
			// chkBoxAnonymousAccess
			// 
			this.chkBoxAnonymousAccess.AutoSize = true;
			this.chkBoxAnonymousAccess.Location = new System.Drawing.Point(215, 106);
			this.chkBoxAnonymousAccess.Name = "chkBoxAnonymousAccess";
			this.chkBoxAnonymousAccess.Size = new System.Drawing.Size(15, 14);
			this.chkBoxAnonymousAccess.STR_ID = "";
			this.chkBoxAnonymousAccess.TabIndex = 13;
			this.chkBoxAnonymousAccess.UseVisualStyleBackColor = true;
			this.chkBoxAnonymousAccess.CheckedChanged += new System.EventHandler(this.chkBoxAnonymousAccess_CheckedChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.groupBox1.Controls.Add(this.txtPass);
			this.groupBox1.Controls.Add(this.txtUser);
			this.groupBox1.Controls.Add(this.oXMultilangLabel8);
			this.groupBox1.Controls.Add(this.oXMultilangLabel9);
			this.groupBox1.Enabled = false;
			this.groupBox1.Location = new System.Drawing.Point(3, 135);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(394, 88);
			this.groupBox1.TabIndex = 12;
			this.groupBox1.TabStop = false;
			// 
			// txtPass
			// 
			this.txtPass.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtPass.Location = new System.Drawing.Point(199, 53);
			this.txtPass.Name = "txtPass";
			this.txtPass.PasswordChar = '*';
			this.txtPass.Size = new System.Drawing.Size(177, 21);
			this.txtPass.TabIndex = 17;
			this.txtPass.TextChanged += new System.EventHandler(this.txtPass_TextChanged);
			// 
			// txtUser
			// 
			this.txtUser.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtUser.Location = new System.Drawing.Point(199, 26);
			this.txtUser.Name = "txtUser";
			this.txtUser.Size = new System.Drawing.Size(177, 21);
			this.txtUser.TabIndex = 16;
			this.txtUser.TextChanged += new System.EventHandler(this.txtUser_TextChanged);
			// 
			// oXMultilangLabel8
			// 
			this.oXMultilangLabel8.AutoSize = true;
			this.oXMultilangLabel8.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.oXMultilangLabel8.Location = new System.Drawing.Point(31, 29);
			this.oXMultilangLabel8.Name = "oXMultilangLabel8";
			this.oXMultilangLabel8.Size = new System.Drawing.Size(145, 13);
			this.oXMultilangLabel8.STR_ID = "STR_AnonymousUser";
			this.oXMultilangLabel8.TabIndex = 14;
			this.oXMultilangLabel8.Text = "STR_AnonymousUser";
			this.oXMultilangLabel8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// oXMultilangLabel9
			// 
			this.oXMultilangLabel9.AutoSize = true;
			this.oXMultilangLabel9.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.oXMultilangLabel9.Location = new System.Drawing.Point(31, 55);
			this.oXMultilangLabel9.Name = "oXMultilangLabel9";
			this.oXMultilangLabel9.Size = new System.Drawing.Size(145, 13);
			this.oXMultilangLabel9.STR_ID = "STR_AnonymousPass";
			this.oXMultilangLabel9.TabIndex = 15;
			this.oXMultilangLabel9.Text = "STR_AnonymousPass";
			this.oXMultilangLabel9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// oXMultilangLabel7
			// 
			this.oXMultilangLabel7.AutoSize = true;
			this.oXMultilangLabel7.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.oXMultilangLabel7.Location = new System.Drawing.Point(12, 107);
			this.oXMultilangLabel7.Name = "oXMultilangLabel7";
			this.oXMultilangLabel7.Size = new System.Drawing.Size(160, 13);
			this.oXMultilangLabel7.STR_ID = "STR_AnonymousAccess";
			this.oXMultilangLabel7.TabIndex = 11;
			this.oXMultilangLabel7.Text = "STR_AnonymousAccess";
			this.oXMultilangLabel7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// oXMultilangLabel6
			// 
			this.oXMultilangLabel6.AutoSize = true;
			this.oXMultilangLabel6.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.oXMultilangLabel6.Location = new System.Drawing.Point(12, 85);
			this.oXMultilangLabel6.Name = "oXMultilangLabel6";
			this.oXMultilangLabel6.Size = new System.Drawing.Size(167, 13);
			this.oXMultilangLabel6.STR_ID = "STR_Directory_Browsing";
			this.oXMultilangLabel6.TabIndex = 9;
			this.oXMultilangLabel6.Text = "STR_Directory_Browsing";
			this.oXMultilangLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// oXMultilangLabel5
			// 
			this.oXMultilangLabel5.AutoSize = true;
			this.oXMultilangLabel5.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.oXMultilangLabel5.Location = new System.Drawing.Point(261, 61);
			this.oXMultilangLabel5.Name = "oXMultilangLabel5";
			this.oXMultilangLabel5.Size = new System.Drawing.Size(93, 13);
			this.oXMultilangLabel5.STR_ID = "STR_Seconds";
			this.oXMultilangLabel5.TabIndex = 8;
			this.oXMultilangLabel5.Text = "STR_Seconds";
			// 
			// oXMultilangLabel4
			// 
			this.oXMultilangLabel4.AutoSize = true;
			this.oXMultilangLabel4.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.oXMultilangLabel4.Location = new System.Drawing.Point(261, 36);
			this.oXMultilangLabel4.Name = "oXMultilangLabel4";
			this.oXMultilangLabel4.Size = new System.Drawing.Size(86, 13);
			this.oXMultilangLabel4.STR_ID = "STR_Mitutes";
			this.oXMultilangLabel4.TabIndex = 7;
			this.oXMultilangLabel4.Text = "STR_Mitutes";
			// 
			// scriptTimeout
			// 
			this.scriptTimeout.Location = new System.Drawing.Point(214, 57);
			this.scriptTimeout.Name = "scriptTimeout";
			this.scriptTimeout.Size = new System.Drawing.Size(41, 21);
			this.scriptTimeout.TabIndex = 6;
			this.scriptTimeout.ValueChanged += new System.EventHandler(this.scriptTimeout_ValueChanged);
			// 
			// sessionTimeout
			// 
			this.sessionTimeout.Location = new System.Drawing.Point(214, 32);
			this.sessionTimeout.Name = "sessionTimeout";
			this.sessionTimeout.Size = new System.Drawing.Size(41, 21);
			this.sessionTimeout.TabIndex = 5;
			this.sessionTimeout.ValueChanged += new System.EventHandler(this.sessionTimeout_ValueChanged);
			// 
			// oXMultilangLabel3
			// 
			this.oXMultilangLabel3.AutoSize = true;
			this.oXMultilangLabel3.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.oXMultilangLabel3.Location = new System.Drawing.Point(12, 61);
			this.oXMultilangLabel3.Name = "oXMultilangLabel3";
			this.oXMultilangLabel3.Size = new System.Drawing.Size(138, 13);
			this.oXMultilangLabel3.STR_ID = "STR_Script_Timeout";
			this.oXMultilangLabel3.TabIndex = 4;
			this.oXMultilangLabel3.Text = "STR_Script_Timeout";
			this.oXMultilangLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// oXMultilangLabel2
			// 
			this.oXMultilangLabel2.AutoSize = true;
			this.oXMultilangLabel2.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.oXMultilangLabel2.Location = new System.Drawing.Point(12, 35);
			this.oXMultilangLabel2.Name = "oXMultilangLabel2";
			this.oXMultilangLabel2.Size = new System.Drawing.Size(150, 13);
			this.oXMultilangLabel2.STR_ID = "STR_Session_Timeout";
			this.oXMultilangLabel2.TabIndex = 3;
			this.oXMultilangLabel2.Text = "STR_Session_Timeout";
			this.oXMultilangLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtVirtualDirectory
			// 
			this.txtVirtualDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtVirtualDirectory.Location = new System.Drawing.Point(214, 5);
			this.txtVirtualDirectory.Name = "txtVirtualDirectory";
			this.txtVirtualDirectory.Size = new System.Drawing.Size(183, 21);
			this.txtVirtualDirectory.TabIndex = 2;
			this.txtVirtualDirectory.TextChanged += new System.EventHandler(this.txtVirtualDirectory_TextChanged);
			// 
			// chkBoxDirectoryBrowsing
			// 
			this.chkBoxDirectoryBrowsing.AutoSize = true;
			this.chkBoxDirectoryBrowsing.Location = new System.Drawing.Point(215, 85);
			this.chkBoxDirectoryBrowsing.Name = "chkBoxDirectoryBrowsing";
			this.chkBoxDirectoryBrowsing.Size = new System.Drawing.Size(15, 14);
			this.chkBoxDirectoryBrowsing.STR_ID = "";
			this.chkBoxDirectoryBrowsing.TabIndex = 1;
			this.chkBoxDirectoryBrowsing.UseVisualStyleBackColor = true;
			this.chkBoxDirectoryBrowsing.CheckedChanged += new System.EventHandler(this.chkBoxDirectoryBrowsing_CheckedChanged);
			// 
			// oXMultilangLabel1
			// 
			this.oXMultilangLabel1.AutoSize = true;
			this.oXMultilangLabel1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.oXMultilangLabel1.Location = new System.Drawing.Point(12, 8);
			this.oXMultilangLabel1.Name = "oXMultilangLabel1";
			this.oXMultilangLabel1.Size = new System.Drawing.Size(151, 13);
			this.oXMultilangLabel1.STR_ID = "STR_Virtual_Directory";
			this.oXMultilangLabel1.TabIndex = 0;
			this.oXMultilangLabel1.Text = "STR_Virtual_Directory";
			this.oXMultilangLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// ucIISManager
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pnlConfig);
			this.Controls.Add(this.pnlIISState);
			this.Name = "ucIISManager";
			this.Size = new System.Drawing.Size(400, 360);
			this.Controls.SetChildIndex(this.pnlIISState, 0);
			this.Controls.SetChildIndex(this.pnlConfig, 0);
			this.pnlIISState.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pbIISState)).EndInit();
			this.pnlConfig.ResumeLayout(false);
			this.pnlConfig.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.scriptTimeout)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sessionTimeout)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region BaseInstallerTab Members

		public override void Initialize(ConfigCollection state)
		{
			base.Initialize(state);
			m_State = state;
			
			// The server is queried only here, so the icon and the enabled panel show its state
			// when the page was initialized, not later changes.
			m_IIServer = IISManager.GetIISServer();
			lblIISName.Text = m_IIServer.Name;

			if(!m_IIServer.Exsist)
			{
				// Image indexes follow the key order set in InitializeComponent: 0 when the server
				// is absent, 1 for running, 2 for stopped.
				pbIISState.Image = imgList.Images[0];
			}
			else
			{
				// Starting and Started share the running image; every other state shows the
				// stopped image.
				switch(m_IIServer.State)
				{
					case IIServer.IIServerStateEnum.Starting:
					case IIServer.IIServerStateEnum.Started:
						pbIISState.Image = imgList.Images[1];
						break;

					default:
						pbIISState.Image = imgList.Images[2];
						break;
				}
			}

			// The "as" cast yields null when the key holds something else, and a null application
			// leaves the panel disabled below.
			m_PortalApplication = state["PORTAL_APPLICTION"] as PortalApplication;

			// Editing is enabled only when the server is fully Started; a Starting server shows
			// the running icon above but still leaves the panel disabled.
			if(m_PortalApplication != null && m_IIServer.Exsist && m_IIServer.State == IIServer.IIServerStateEnum.Started)
			{
				pnlConfig.Enabled = true;

				// For example, Name "Portal" with an empty folder and no saved value gives
				// "Portal"; a saved value of "shop" then replaces it with "shop".
				if (string.IsNullOrEmpty(m_PortalApplication.VirtualDirectory))
					m_PortalApplication.VirtualDirectory = m_PortalApplication.Name;

                // The saved config value wins over both the application's own value and the name
                // fallback, so this must run after the name default.
                if (!string.IsNullOrEmpty(PortalConfig.Config.VirtualDirectory))
                    m_PortalApplication.VirtualDirectory = PortalConfig.Config.VirtualDirectory;
				
				// Setting these controls raises their change handlers, which write the same values
				// straight back into m_PortalApplication.
				txtVirtualDirectory.Text	= m_PortalApplication.VirtualDirectory;
				// The password box masks input with '*' but holds and stores the plain text.
				txtPass.Text			    = m_PortalApplication.AnonymousUserPass;
				txtUser.Text				= m_PortalApplication.AnonymousUserName;

				// Value must lie within the control's Minimum..Maximum (the designer leaves the 0
				// to 100 default), or the assignment throws.
				sessionTimeout.Maximum		= Math.Max(sessionTimeout.Maximum, m_PortalApplication.AspSesionTimeout);
				// Example: a stored session timeout of 120 lifts Maximum from 100 to 120 so Value
				// accepts it; Maximum only grows and is never lowered again.
				scriptTimeout.Maximum		= Math.Max(scriptTimeout.Maximum, m_PortalApplication.AspScriptTimeout);
				sessionTimeout.Value		= m_PortalApplication.AspSesionTimeout;
				scriptTimeout.Value			= m_PortalApplication.AspScriptTimeout;

				// Setting the impersonation box raises its handler only when the value actually
				// changes, and that handler is what enables the account group.
				chkBoxDirectoryBrowsing.Checked = m_PortalApplication.EnableDirBrowsing;
				chkBoxImpersonateAnonymous.Checked = m_PortalApplication.ImpersonateAnonymousUser;
				chkBoxAnonymousAccess.Checked = m_PortalApplication.AllowAnonymous;
			}
			else
			{
				pnlConfig.Enabled = false;
			}
		}

        /// <summary>
        /// Refills the controls from m_PortalApplication under the same condition as Initialize,
        /// without applying the virtual folder defaults.
        /// </summary>
        private void OnPortalApplicationChanged()
        {
            // Uses the m_IIServer kept by Initialize without querying the server again, so it only
            // works after Initialize has run.
            if (m_PortalApplication != null && m_IIServer.Exsist && m_IIServer.State == IIServer.IIServerStateEnum.Started)
            {
                pnlConfig.Enabled = true;
                txtVirtualDirectory.Text = m_PortalApplication.VirtualDirectory;
                txtPass.Text = m_PortalApplication.AnonymousUserPass;
                txtUser.Text = m_PortalApplication.AnonymousUserName;

                sessionTimeout.Maximum = Math.Max(sessionTimeout.Maximum, m_PortalApplication.AspSesionTimeout);
                scriptTimeout.Maximum = Math.Max(scriptTimeout.Maximum, m_PortalApplication.AspScriptTimeout);
                sessionTimeout.Value = m_PortalApplication.AspSesionTimeout;
                scriptTimeout.Value = m_PortalApplication.AspScriptTimeout;

                chkBoxDirectoryBrowsing.Checked = m_PortalApplication.EnableDirBrowsing;
                chkBoxImpersonateAnonymous.Checked = m_PortalApplication.ImpersonateAnonymousUser;
                chkBoxAnonymousAccess.Checked = m_PortalApplication.AllowAnonymous;
            }
            else
            {
                pnlConfig.Enabled = false;
            }
        }
		
		#endregion

		private void chkBoxImpersonateAnonymous_CheckedChanged(object sender, System.EventArgs e)
		{
            if (m_PortalApplication != null)
            {
			    // The account fields only matter when impersonation is on; the designer starts
			    // this group disabled to match an unchecked box.
			    groupBox1.Enabled = chkBoxImpersonateAnonymous.Checked;
			    // The flag is stored even when the user and password are empty; nothing here
			    // checks them.
			    m_PortalApplication.ImpersonateAnonymousUser = chkBoxImpersonateAnonymous.Checked;
            }
		}

        private void txtVirtualDirectory_TextChanged(object sender, System.EventArgs e)
        {
            if (m_PortalApplication != null)
            {
                m_PortalApplication.VirtualDirectory = txtVirtualDirectory.Text;
            }
            // Next is allowed only while the virtual folder is non-empty; this also runs when
            // Initialize fills the text box.
            IInstaller installer = m_State["INSTALLER"] as IInstaller;

            if (string.IsNullOrEmpty(txtVirtualDirectory.Text))
            {
                // Empty text blocks Next; any non-empty text, even spaces, allows it.
                installer.InstallerCommands.AllowNext = false;
            }
            else installer.InstallerCommands.AllowNext = true;
        }

        private void sessionTimeout_ValueChanged(object sender, System.EventArgs e)
        {
            if (m_PortalApplication != null)
            {
                // With the default of zero decimal places, the value is a whole number, so the
                // cast loses nothing.
                m_PortalApplication.AspSesionTimeout = (long)sessionTimeout.Value;
            }
        }

        private void scriptTimeout_ValueChanged(object sender, System.EventArgs e)
        {
            if (m_PortalApplication != null)
            {
                // Same whole-number cast as the session timeout above.
                m_PortalApplication.AspScriptTimeout = (long)scriptTimeout.Value;
            }
        }

        private void chkBoxDirectoryBrowsing_CheckedChanged(object sender, System.EventArgs e)
        {
            if (m_PortalApplication != null)
            {
                // Stored as shown, with no dependency on the other settings.
                m_PortalApplication.EnableDirBrowsing = chkBoxDirectoryBrowsing.Checked;
            }
        }

        private void chkBoxAnonymousAccess_CheckedChanged(object sender, System.EventArgs e)
        {
            if (m_PortalApplication != null)
            {
                // Independent of the impersonation box; either can be on without the other.
                m_PortalApplication.AllowAnonymous = chkBoxAnonymousAccess.Checked;
            }            
        }

        private void txtUser_TextChanged(object sender, System.EventArgs e)
        {
            if (m_PortalApplication != null)
            {
                // Text is stored as typed, with no trimming or validation.
                m_PortalApplication.AnonymousUserName = txtUser.Text;
            }
        }

        private void txtPass_TextChanged(object sender, System.EventArgs e)
        {
            if (m_PortalApplication != null)
            {
                // Updated on every keystroke, like the user name.
                m_PortalApplication.AnonymousUserPass = txtPass.Text;
            }
        }

        public override void Install(ConfigCollection state)
        {
            // Adds nothing to the base install step; the real work happens in Commit.
            base.Install(state);
        }
        
        public override void Commit(ConfigCollection state)
        {
            try
            {
                // The base commit runs first, so if it throws, no registration is attempted.
                base.Commit(state);

                SetStatusMessage("Registering IIS virtual directory");

                // A fresh manager is created for each commit, and no state is kept on the page.
                IISManager o = new IISManager();
                // Registers with whatever the change handlers last wrote into m_PortalApplication.
                o.Register(m_PortalApplication);

                // Stored only after Register returns, so a failed registration leaves the saved
                // folder unchanged.
                PortalConfig.Config.VirtualDirectory = m_PortalApplication.VirtualDirectory;
            }
            catch (Exception e)
            {
                // Any failure from the base commit, Register or the config write reaches the
                // caller.
                throw e;
            }
        }

  	}
}
