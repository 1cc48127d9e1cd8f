using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace IDEMain
{
	public class FrmSplashScreen : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblMessage;
		private ucSpring ucSpring1;
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Label lblVesrsion;
		private System.Windows.Forms.Label lblCopy;
		private System.Windows.Forms.Label lblDemo;
		private System.ComponentModel.IContainer components = null;

		// ============================================================
		// Dispose
		// ============================================================
		protected override void Dispose( bool disposing )
		{
			if (ucSpring1 != null) ucSpring1.Dispose();
			ucSpring1 = null;

			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		// ============================================================
		// InitializeComponent
		// ============================================================
		private void InitializeComponent()
		{
			this.lblMessage = new System.Windows.Forms.Label();
			this.lblTitle = new System.Windows.Forms.Label();
			this.lblVesrsion = new System.Windows.Forms.Label();
			this.lblCopy = new System.Windows.Forms.Label();
			this.lblDemo = new System.Windows.Forms.Label();
			this.ucSpring1 = new IDEMain.ucSpring();
			this.SuspendLayout();
			// 
			// lblMessage
			// 
			this.lblMessage.BackColor = System.Drawing.Color.Transparent;
			this.lblMessage.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.lblMessage.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblMessage.Location = new System.Drawing.Point(45, 348);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(473, 13);
			this.lblMessage.TabIndex = 0;
			this.lblMessage.Text = "label1";
			// 
			// lblTitle
			// 
			this.lblTitle.BackColor = System.Drawing.Color.Transparent;
			this.lblTitle.Font = new System.Drawing.Font("Verdana", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblTitle.ForeColor = System.Drawing.Color.White;
			this.lblTitle.Location = new System.Drawing.Point(189, 193);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(326, 35);
			this.lblTitle.TabIndex = 2;
			this.lblTitle.Text = "label1";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblVesrsion
			// 
			this.lblVesrsion.BackColor = System.Drawing.Color.Transparent;
			this.lblVesrsion.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblVesrsion.ForeColor = System.Drawing.Color.White;
			this.lblVesrsion.Location = new System.Drawing.Point(192, 228);
			this.lblVesrsion.Name = "lblVesrsion";
			this.lblVesrsion.Size = new System.Drawing.Size(323, 18);
			this.lblVesrsion.TabIndex = 3;
			this.lblVesrsion.Text = "label1";
			this.lblVesrsion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblCopy
			// 
			this.lblCopy.BackColor = System.Drawing.Color.Transparent;
			this.lblCopy.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblCopy.ForeColor = System.Drawing.Color.White;
			this.lblCopy.Location = new System.Drawing.Point(192, 246);
			this.lblCopy.Name = "lblCopy";
			this.lblCopy.Size = new System.Drawing.Size(323, 18);
			this.lblCopy.TabIndex = 4;
			this.lblCopy.Text = "label1";
			this.lblCopy.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblCopy.Visible = false;
			// 
			// lblDemo
			// 
			this.lblDemo.AutoSize = true;
			this.lblDemo.BackColor = System.Drawing.Color.Transparent;
			this.lblDemo.ForeColor = System.Drawing.Color.Firebrick;
			this.lblDemo.Location = new System.Drawing.Point(197, 268);
			this.lblDemo.Name = "lblDemo";
			this.lblDemo.Size = new System.Drawing.Size(41, 13);
			this.lblDemo.TabIndex = 5;
			this.lblDemo.Text = "label1";
			// 
			// ucSpring1
			// 
			this.ucSpring1.BackColor = System.Drawing.Color.Transparent;
			this.ucSpring1.Location = new System.Drawing.Point(-25, 322);
			this.ucSpring1.Name = "ucSpring1";
			this.ucSpring1.Size = new System.Drawing.Size(107, 50);
			this.ucSpring1.TabIndex = 1;
			// 
			// FrmSplashScreen
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackgroundImage = global::IDEMain.Properties.Resources.PortalBuilderSplashScreen;
			this.ClientSize = new System.Drawing.Size(528, 369);
			this.Controls.Add(this.lblDemo);
			this.Controls.Add(this.lblCopy);
			this.Controls.Add(this.lblVesrsion);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.ucSpring1);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "FrmSplashScreen";
			this.Padding = new System.Windows.Forms.Padding(45, 0, 10, 8);
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "FrmSplashScreen";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		// ============================================================
		#region FrmSplashScreen()
		#region FrmSplashScreen()
		// ============================================================
		public FrmSplashScreen() 
		{
			InitializeComponent();

			lblMessage.Text = "";

                        ShowInTaskbar = false;

                        lblMessage.BackColor = System.Drawing.Color.Transparent;
			lblTitle.Text = PortalBuilder.Base.AsmInfo.GetAssemblyTitel();
			lblVesrsion.Text = string.Format("Version: {0}", PortalBuilder.Base.AsmInfo.GetAssemblyVersion());
			lblCopy.Text = PortalBuilder.Base.AsmInfo.GetAssemblyCopyright();
			lblDemo.Text = "";

			Icon = Properties.Resources.PortalBuilderIcon;
			ShowInTaskbar = true;
			this.Text = PortalBuilder.Base.AsmInfo.GetAssemblyTitel();
		}
		#endregion

		#endregion

		// ============================================================
		#region SetText(string text)
		#region SetText(string text)
		// ============================================================
		public void SetText(string text)
		{
			// Invoke blocks the calling thread until SetTextInvoke has finished on the UI thread,
			// so messages from a loader thread appear in the order they were sent.
			if (InvokeRequired) 
			{
				Invoke(new MesageDelegate(SetTextInvoke), new object [] {text} );
			} 
			else 
			{
				SetTextInvoke(text);
			}

			return;
		}
		#endregion
		#endregion
		// ============================================================
		#region SetTextInvoke(string text)
		#region SetTextInvoke(string text)
		// ============================================================
		public void SetTextInvoke(string text)
		{		
			// The match is case-sensitive, and lblDemo keeps the last matching message while
			// lblMessage is overwritten on every call.
			if ( text.Contains("Demo") ) 
			{
				lblDemo.Text = text;
			}
							
			lblMessage.Text = text;
			return;
		}
		#endregion
		#endregion

		#region CreateHandle()
		protected override void CreateHandle()
		{
			// A call from another thread is posted back with BeginInvoke so the window is created
			// on the UI thread, and the caller does not wait for it.
			if( InvokeRequired )
				BeginInvoke( new MethodInvoker( CreateHandle ) );
			else
				base.CreateHandle();
		}//CreateHandle


		#endregion

		#region OnPaint(PaintEventArgs e)
		protected override void OnPaint(PaintEventArgs e) 
		{
			base.OnPaint(e);
			// Two one-pixel outlines, the second inset by one pixel on every side, make a
			// two-pixel frame: on a 528x369 form they are 528x369 at (0,0) and 526x367 at (1,1).
			Rectangle rc = new Rectangle(0, 0, this.Width, this.Height);
			using (LinearGradientBrush brush = new LinearGradientBrush(rc, cTop, cBotom,	LinearGradientMode.ForwardDiagonal)) 
			{
				ControlPaint.DrawBorder(e.Graphics, rc, cBorder, ButtonBorderStyle.Solid);
				rc.X += 1;
				rc.Y += 1;
				rc.Width -= 2;
				rc.Height -= 2;		
				ControlPaint.DrawBorder(e.Graphics, rc, cBorder, ButtonBorderStyle.Solid);

			}
		}//OnPaint
		#endregion

	   delegate void MesageDelegate( string msg ); 

		/// <summary>
		/// OnPaint reads these colours, and the border colour is a darkened shade of one fixed
		/// colour.
		/// </summary>
		private Color cTop = Color.FromArgb(158, 190, 245);
		private Color cBotom = Color.FromArgb(196, 218, 250);
		private Color cBorder = ControlPaint.Dark(Color.FromArgb(253, 180, 20));
		

	} // end of public class FrmSplashScreen : System.Windows.Forms.Form
} // end of namespace IDEMain
