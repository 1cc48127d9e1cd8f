using PortalBuilder.IDEControls;

namespace PortalBuilder.PortalDeploy
{
	public partial class PortalDeployDialog 
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
    }

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
      this.oXMultilangLabel1 = new PortalBuilder.IDEControls.oXMultilangLabel();
      this.txtHostAddres = new System.Windows.Forms.TextBox();
      this.txtPass = new System.Windows.Forms.TextBox();
      this.txtUser = new System.Windows.Forms.TextBox();
      this.oXMultilangLabel5 = new PortalBuilder.IDEControls.oXMultilangLabel();
      this.oXMultilangLabel6 = new PortalBuilder.IDEControls.oXMultilangLabel();
      this.progressDeploy = new System.Windows.Forms.ProgressBar();
      this.SuspendLayout();
      // 
      // oXMultilangLabel1
      // 
      this.oXMultilangLabel1.AutoSize = true;
      this.oXMultilangLabel1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.oXMultilangLabel1.Location = new System.Drawing.Point(3, 9);
      this.oXMultilangLabel1.Name = "oXMultilangLabel1";
      this.oXMultilangLabel1.Size = new System.Drawing.Size(132, 13);
      this.oXMultilangLabel1.STR_ID = "STR_HOST_ADDRES";
      this.oXMultilangLabel1.TabIndex = 0;
      this.oXMultilangLabel1.Text = "STR_HOST_ADDRES";
      // 
      // txtHostAddres
      // 
      this.txtHostAddres.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.txtHostAddres.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
      this.txtHostAddres.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.AllUrl;
      this.txtHostAddres.Location = new System.Drawing.Point(6, 35);
      this.txtHostAddres.Name = "txtHostAddres";
      this.txtHostAddres.Size = new System.Drawing.Size(380, 21);
      this.txtHostAddres.TabIndex = 1;
      // 
      // txtPass
      // 
      this.txtPass.Location = new System.Drawing.Point(158, 89);
      this.txtPass.Name = "txtPass";
      this.txtPass.PasswordChar = '*';
      this.txtPass.Size = new System.Drawing.Size(228, 21);
      this.txtPass.TabIndex = 17;
      // 
      // txtUser
      // 
      this.txtUser.Location = new System.Drawing.Point(158, 62);
      this.txtUser.Name = "txtUser";
      this.txtUser.Size = new System.Drawing.Size(228, 21);
      this.txtUser.TabIndex = 16;
      // 
      // oXMultilangLabel5
      // 
      this.oXMultilangLabel5.AutoSize = true;
      this.oXMultilangLabel5.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.oXMultilangLabel5.Location = new System.Drawing.Point(3, 62);
      this.oXMultilangLabel5.Name = "oXMultilangLabel5";
      this.oXMultilangLabel5.Size = new System.Drawing.Size(118, 13);
      this.oXMultilangLabel5.STR_ID = "STR_ServiceUser";
      this.oXMultilangLabel5.TabIndex = 14;
      this.oXMultilangLabel5.Text = "STR_ServiceUser";
      this.oXMultilangLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // oXMultilangLabel6
      // 
      this.oXMultilangLabel6.AutoSize = true;
      this.oXMultilangLabel6.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.oXMultilangLabel6.Location = new System.Drawing.Point(3, 97);
      this.oXMultilangLabel6.Name = "oXMultilangLabel6";
      this.oXMultilangLabel6.Size = new System.Drawing.Size(118, 13);
      this.oXMultilangLabel6.STR_ID = "STR_ServicePass";
      this.oXMultilangLabel6.TabIndex = 15;
      this.oXMultilangLabel6.Text = "STR_ServicePass";
      this.oXMultilangLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // progressDeploy
      // 
      this.progressDeploy.Location = new System.Drawing.Point(158, 113);
      this.progressDeploy.Name = "progressDeploy";
      this.progressDeploy.Size = new System.Drawing.Size(228, 15);
      this.progressDeploy.Step = 1;
      this.progressDeploy.TabIndex = 18;
      this.progressDeploy.Visible = false;
      // 
      // PortalDeployDialog
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(215)))));
      this.Controls.Add(this.progressDeploy);
      this.Controls.Add(this.txtPass);
      this.Controls.Add(this.txtUser);
      this.Controls.Add(this.oXMultilangLabel5);
      this.Controls.Add(this.oXMultilangLabel6);
      this.Controls.Add(this.txtHostAddres);
      this.Controls.Add(this.oXMultilangLabel1);
      this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.Name = "PortalDeployDialog";
      this.Size = new System.Drawing.Size(400, 135);
      this.ResumeLayout(false);
      this.PerformLayout();

    }

		#endregion

    private PortalBuilder.IDEControls.oXMultilangLabel oXMultilangLabel1;
    private System.Windows.Forms.TextBox txtHostAddres;
    private System.Windows.Forms.TextBox txtPass;
    private System.Windows.Forms.TextBox txtUser;
    private PortalBuilder.IDEControls.oXMultilangLabel oXMultilangLabel5;
    private PortalBuilder.IDEControls.oXMultilangLabel oXMultilangLabel6;
    private System.Windows.Forms.ProgressBar progressDeploy;

  }
}
