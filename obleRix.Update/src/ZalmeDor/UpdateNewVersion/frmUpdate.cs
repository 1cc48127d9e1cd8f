/*
 * Fixed-size modal dialog that shows the vendor's logo, address, phone numbers and contact links,
 * plus a download link for the newest installer. InitializeComponent builds the layout. The
 * constructors then overwrite the caption, the notice text and the close button with strings from
 * the host's language table, and the URL overload also replaces the download link's text. Each
 * link handler starts its URL or mailto target through the shell, so the browser or mail program
 * opens, and any failure is dropped. The close button shuts the form on click or on Escape.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZalmeDor.UpdateNewVersion
{
	/// <summary>
	/// Minimum and maximum size are both 443 by 300, and the maximize and minimize boxes are off,
	/// which is what holds the window at one size.
	/// </summary>
	public class frmUpdate : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupBoxGeneralii;
		private System.Windows.Forms.Label lblTelFixen;
		private System.Windows.Forms.LinkLabel linkLblOfficeMail;
		private System.Windows.Forms.Label lblTel;
		private System.Windows.Forms.LinkLabel lblEMail;
		private System.Windows.Forms.LinkLabel lblPixelLink;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.GroupBox grpBoxLinkUpdate;
		private System.Windows.Forms.Label lblLinkFix;
		private System.Windows.Forms.LinkLabel linkLabelUpdate;
		/// <summary>
		/// Public, unlike the other controls, so code holding the form can reach the close button
		/// directly.
		/// </summary>
		public System.Windows.Forms.Button btClose;
		private System.Windows.Forms.LinkLabel lblFakturiLink;
		private System.Windows.Forms.Label lblMailFix;
		private System.Windows.Forms.Label lblMailFix1;

		/// <summary>
		/// Since components is never assigned, only base.Dispose does work here.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}

		/// <summary>
		/// Layout is suspended on both group boxes and the form while controls are added and
		/// placed, then resumed at the end so it runs once; the logo and window icon come from the
		/// form's resource file.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmUpdate));
            this.groupBoxGeneralii = new System.Windows.Forms.GroupBox();
            this.lblEMail = new System.Windows.Forms.LinkLabel();
            this.lblFakturiLink = new System.Windows.Forms.LinkLabel();
            this.lblTelFixen = new System.Windows.Forms.Label();
            this.lblTel = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblPixelLink = new System.Windows.Forms.LinkLabel();
            this.linkLblOfficeMail = new System.Windows.Forms.LinkLabel();
            this.lblMailFix = new System.Windows.Forms.Label();
            this.lblMailFix1 = new System.Windows.Forms.Label();
            this.grpBoxLinkUpdate = new System.Windows.Forms.GroupBox();
            this.linkLabelUpdate = new System.Windows.Forms.LinkLabel();
            this.lblLinkFix = new System.Windows.Forms.Label();
            this.btClose = new System.Windows.Forms.Button();
            this.groupBoxGeneralii.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.grpBoxLinkUpdate.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxGeneralii
            // 
            this.groupBoxGeneralii.Controls.Add(this.lblEMail);
            this.groupBoxGeneralii.Controls.Add(this.lblFakturiLink);
            this.groupBoxGeneralii.Controls.Add(this.lblTelFixen);
            this.groupBoxGeneralii.Controls.Add(this.lblTel);
            this.groupBoxGeneralii.Controls.Add(this.label3);
            this.groupBoxGeneralii.Controls.Add(this.label1);
            this.groupBoxGeneralii.Controls.Add(this.pictureBox1);
            this.groupBoxGeneralii.Controls.Add(this.lblPixelLink);
            this.groupBoxGeneralii.Controls.Add(this.linkLblOfficeMail);
            this.groupBoxGeneralii.Controls.Add(this.lblMailFix);
            this.groupBoxGeneralii.Controls.Add(this.lblMailFix1);
            this.groupBoxGeneralii.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.groupBoxGeneralii.Location = new System.Drawing.Point(3, 2);
            this.groupBoxGeneralii.Name = "groupBoxGeneralii";
            this.groupBoxGeneralii.Size = new System.Drawing.Size(429, 144);
            this.groupBoxGeneralii.TabIndex = 6;
            this.groupBoxGeneralii.TabStop = false;
            // 
            // lblEMail
            // 
            this.lblEMail.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEMail.Location = new System.Drawing.Point(283, 127);
            this.lblEMail.Name = "lblEMail";
            this.lblEMail.Size = new System.Drawing.Size(144, 15);
            this.lblEMail.TabIndex = 31;
            this.lblEMail.TabStop = true;
            this.lblEMail.Text = "support@mail.example";
            this.lblEMail.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblEMail_LinkClicked);
            // 
            // lblFakturiLink
            // 
            this.lblFakturiLink.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblFakturiLink.Location = new System.Drawing.Point(260, 96);
            this.lblFakturiLink.Name = "lblFakturiLink";
            this.lblFakturiLink.Size = new System.Drawing.Size(169, 17);
            this.lblFakturiLink.TabIndex = 37;
            this.lblFakturiLink.TabStop = true;
            this.lblFakturiLink.Text = "http://www.invoicing.example";
            this.lblFakturiLink.Visible = false;
            this.lblFakturiLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblFakturiLink_LinkClicked);
            // 
            // lblTelFixen
            // 
            this.lblTelFixen.Location = new System.Drawing.Point(43, 111);
            this.lblTelFixen.Name = "lblTelFixen";
            this.lblTelFixen.Size = new System.Drawing.Size(162, 16);
            this.lblTelFixen.TabIndex = 34;
            this.lblTelFixen.Text = "+000 (0) 12 / 345 - 678";
            // 
            // lblTel
            // 
            this.lblTel.Location = new System.Drawing.Point(43, 95);
            this.lblTel.Name = "lblTel";
            this.lblTel.Size = new System.Drawing.Size(162, 16);
            this.lblTel.TabIndex = 32;
            this.lblTel.Text = "+000 (0) 98 / 765 - 432";
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(260, 35);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(160, 40);
            this.label3.TabIndex = 29;
            this.label3.Text = "Software Development Sample Street 1                1000 Sampletown, Country";
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(260, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(144, 16);
            this.label1.TabIndex = 28;
            this.label1.Text = "Vendor";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(5, 11);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(248, 81);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // lblPixelLink
            // 
            this.lblPixelLink.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblPixelLink.Location = new System.Drawing.Point(260, 73);
            this.lblPixelLink.Name = "lblPixelLink";
            this.lblPixelLink.Size = new System.Drawing.Size(169, 23);
            this.lblPixelLink.TabIndex = 30;
            this.lblPixelLink.TabStop = true;
            this.lblPixelLink.Text = "http://www.vendor.example";
            this.lblPixelLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblPixelLink_LinkClicked);
            // 
            // linkLblOfficeMail
            // 
            this.linkLblOfficeMail.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLblOfficeMail.Location = new System.Drawing.Point(283, 111);
            this.linkLblOfficeMail.Name = "linkLblOfficeMail";
            this.linkLblOfficeMail.Size = new System.Drawing.Size(144, 19);
            this.linkLblOfficeMail.TabIndex = 33;
            this.linkLblOfficeMail.TabStop = true;
            this.linkLblOfficeMail.Text = "office@vendor.example";
            this.linkLblOfficeMail.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLblOfficeMail_LinkClicked);
            // 
            // lblMailFix
            // 
            this.lblMailFix.AutoSize = true;
            this.lblMailFix.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblMailFix.Location = new System.Drawing.Point(240, 112);
            this.lblMailFix.Name = "lblMailFix";
            this.lblMailFix.Size = new System.Drawing.Size(48, 13);
            this.lblMailFix.TabIndex = 38;
            this.lblMailFix.Text = "e-mail:";
            // 
            // lblMailFix1
            // 
            this.lblMailFix1.AutoSize = true;
            this.lblMailFix1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblMailFix1.Location = new System.Drawing.Point(240, 126);
            this.lblMailFix1.Name = "lblMailFix1";
            this.lblMailFix1.Size = new System.Drawing.Size(48, 13);
            this.lblMailFix1.TabIndex = 39;
            this.lblMailFix1.Text = "e-mail:";
            // 
            // grpBoxLinkUpdate
            // 
            this.grpBoxLinkUpdate.Controls.Add(this.linkLabelUpdate);
            this.grpBoxLinkUpdate.Controls.Add(this.lblLinkFix);
            this.grpBoxLinkUpdate.Location = new System.Drawing.Point(3, 151);
            this.grpBoxLinkUpdate.Name = "grpBoxLinkUpdate";
            this.grpBoxLinkUpdate.Size = new System.Drawing.Size(429, 83);
            this.grpBoxLinkUpdate.TabIndex = 7;
            this.grpBoxLinkUpdate.TabStop = false;
            // 
            // linkLabelUpdate
            // 
            this.linkLabelUpdate.AutoSize = true;
            this.linkLabelUpdate.Location = new System.Drawing.Point(47, 62);
            this.linkLabelUpdate.Name = "linkLabelUpdate";
            this.linkLabelUpdate.Size = new System.Drawing.Size(375, 13);
            this.linkLabelUpdate.TabIndex = 1;
            this.linkLabelUpdate.TabStop = true;
            this.linkLabelUpdate.Text = "http://www.vendor.example/Download/oXFakturiranjeSetup.exe";
            this.linkLabelUpdate.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelUpdate_LinkClicked);
            // 
            // lblLinkFix
            // 
            this.lblLinkFix.Location = new System.Drawing.Point(3, 12);
            this.lblLinkFix.Name = "lblLinkFix";
            this.lblLinkFix.Size = new System.Drawing.Size(415, 52);
            this.lblLinkFix.TabIndex = 0;
            this.lblLinkFix.Text = "За оваа акција ви е потребна Интернет врска. Со кликнување на следниот линк, ќе за" +
                "почне симнување на најнова верзија од овој софтвер.";
            this.lblLinkFix.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btClose
            // 
            this.btClose.Location = new System.Drawing.Point(357, 240);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(75, 23);
            this.btClose.TabIndex = 1;
            this.btClose.Text = "Излез";
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            this.btClose.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.btClose_KeyPress);
            // 
            // frmUpdate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(215)))));
            this.ClientSize = new System.Drawing.Size(435, 266);
            this.Controls.Add(this.btClose);
            this.Controls.Add(this.grpBoxLinkUpdate);
            this.Controls.Add(this.groupBoxGeneralii);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(443, 300);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(443, 300);
            this.Name = "frmUpdate";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Најнова верзија!";
            this.groupBoxGeneralii.ResumeLayout(false);
            this.groupBoxGeneralii.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.grpBoxLinkUpdate.ResumeLayout(false);
            this.grpBoxLinkUpdate.PerformLayout();
            this.ResumeLayout(false);

		}

		System.ComponentModel.IContainer components = null ;
        /// <summary>
        /// The link handler starts this address, not the label text. It stays empty unless the URL
        /// constructor is used.
        /// </summary>
        private string m_UpdateURL = "";
		public frmUpdate()
		{
			// Must run first, since every control field stays null until it is built here and the
			// lines below write into them.
			InitializeComponent();
			btClose.Focus();

            // These three assignments replace the designer's built-in captions, so they must
            // follow InitializeComponent or the designer text would win.
            lblLinkFix.Text = PortalBuilder.IDE.cydeNex.Language.GetString("newVersion_text");
            this.Text = PortalBuilder.IDE.cydeNex.Language.GetString("newVersion");
            btClose.Text = PortalBuilder.IDE.cydeNex.Language.GetString("btnIzlez");
		}

        /// <summary>
        /// oXNewVersion.Get uses this overload; chaining to this() sets the language strings first,
        /// and only then is the address stored and shown.
        /// </summary>
        public frmUpdate(string updateUrl)
            : this()
        {
            m_UpdateURL = updateUrl;
            // The label now shows the address that a click will start, replacing the designer's
            // text.
            linkLabelUpdate.Text = m_UpdateURL;        
        }
		/// <summary>
		/// mailto targets open the default mail program. The catch keeps a missing handler from
		/// raising an error in the dialog.
		/// </summary>
		private void linkLblOfficeMail_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				System.Diagnostics.Process p=new System.Diagnostics.Process();
				// The target is fixed in code rather than read from the label text, so editing the
				// label's Text does not change where a click goes.
				p.StartInfo.FileName="mailto:office@vendor.example";
				p.Start();
			}
			catch(System.Exception) {}					
		}

		private void lblEMail_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				System.Diagnostics.Process p=new System.Diagnostics.Process();
				p.StartInfo.FileName="mailto:support@mail.example";
				p.Start();
			}
			catch(System.Exception) {}					
			
		}

		private void lblPixelLink_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				System.Diagnostics.Process p=new System.Diagnostics.Process();
				// The web links are started the same way, so the default browser opens the fixed
				// address.
				p.StartInfo.FileName="http://www.vendor.example";
				p.Start();
			}
			catch(System.Exception) {}					
		}

		/// <summary>
		/// With the parameterless constructor m_UpdateURL is empty, so Start throws and the catch
		/// drops it, and the click does nothing.
		/// </summary>
		private void linkLabelUpdate_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				System.Diagnostics.Process p=new System.Diagnostics.Process();
				// A null address passed to the URL constructor also ends in the catch, since Start
				// refuses an unset file name.
				p.StartInfo.FileName=m_UpdateURL;
				p.Start();
			}
			catch(System.Exception) {}					
		}
		private void btClose_Click(object sender, System.EventArgs e)
		{
			// Under ShowDialog, closing ends the modal loop; oXNewVersion.Get then disposes the
			// form through its using block.
			this.Close();
		}

		/// <summary>
		/// Character 27 is Escape, so pressing Escape while the button has focus closes the dialog.
		/// </summary>
		private void btClose_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if(e.KeyChar==(char)27)
				this. Close();
		}

		/// <summary>
		/// This label is created with Visible set to false, so the handler runs only if the label
		/// is shown elsewhere.
		/// </summary>
		private void lblFakturiLink_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				System.Diagnostics.Process p=new System.Diagnostics.Process();
				// Fixed address as in the other handlers, independent of the hidden label's text.
				p.StartInfo.FileName="http://www.invoicing.example";
				p.Start();
			}
			catch(System.Exception) {}
		}
	}
}
