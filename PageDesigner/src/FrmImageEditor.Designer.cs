using PortalBuilder.IDEControls;

namespace PageDesigner
{
    partial class FrmImageEditor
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmImageEditor));
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnOk = new PortalBuilder.IDEControls.RibbonMenuButton();
            this.btnCancel = new PortalBuilder.IDEControls.RibbonMenuButton();
            this.oXMultilangGroupControl1 = new PortalBuilder.IDEControls.oXMultilangGroupControl();
            this.pnlControls = new System.Windows.Forms.Panel();
            this.pnlFill = new System.Windows.Forms.Panel();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.btnDeleteImage = new PortalBuilder.IDEControls.CommandButton();
            this.btnNewImage = new PortalBuilder.IDEControls.CommandButton();
            this.panel1.SuspendLayout();
            this.oXMultilangGroupControl1.SuspendLayout();
            this.pnlControls.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnOk);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 299);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(290, 35);
            this.panel1.TabIndex = 3;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Arrow = PortalBuilder.IDEControls.RibbonMenuButton.e_arrow.None;
            this.btnOk.BackColor = System.Drawing.Color.Transparent;
            this.btnOk.ColorBase = System.Drawing.Color.FromArgb(186, 209, 240);
            this.btnOk.ColorBaseStroke = System.Drawing.Color.FromArgb(152, 187, 213);
            this.btnOk.ColorOn = System.Drawing.Color.FromArgb(255, 214, 78);
            this.btnOk.ColorOnStroke = System.Drawing.Color.FromArgb(196, 177, 118);
            this.btnOk.ColorPress = System.Drawing.Color.FromArgb(255, 128, 0);
            this.btnOk.ColorPressStroke = System.Drawing.Color.FromArgb(128, 64, 0);
            this.btnOk.FadingSpeed = 35;
            this.btnOk.FlatAppearance.BorderSize = 0;
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOk.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnOk.ForeColor = System.Drawing.Color.MidnightBlue;
            this.btnOk.GroupPos = PortalBuilder.IDEControls.RibbonMenuButton.e_groupPos.None;
            this.btnOk.ImageLocation = PortalBuilder.IDEControls.RibbonMenuButton.e_imagelocation.None;
            this.btnOk.ImageOffset = 2;
            this.btnOk.IsPressed = false;
            this.btnOk.KeepPress = false;
            this.btnOk.Location = new System.Drawing.Point(129, 4);
            this.btnOk.MaxImageSize = new System.Drawing.Point(0, 0);
            this.btnOk.MenuPos = new System.Drawing.Point(0, 0);
            this.btnOk.Name = "btnOk";
            this.btnOk.Radius = 6;
            this.btnOk.ShowBase = PortalBuilder.IDEControls.RibbonMenuButton.e_showbase.Yes;
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.SplitButton = PortalBuilder.IDEControls.RibbonMenuButton.e_splitbutton.No;
            this.btnOk.SplitDistance = 0;
            this.btnOk.STR_ID = "STR_OK";
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "STR_OK";
            this.btnOk.Title = "";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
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
            this.btnCancel.Location = new System.Drawing.Point(208, 4);
            this.btnCancel.MaxImageSize = new System.Drawing.Point(0, 0);
            this.btnCancel.MenuPos = new System.Drawing.Point(0, 0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Radius = 6;
            this.btnCancel.ShowBase = PortalBuilder.IDEControls.RibbonMenuButton.e_showbase.Yes;
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.SplitButton = PortalBuilder.IDEControls.RibbonMenuButton.e_splitbutton.No;
            this.btnCancel.SplitDistance = 0;
            this.btnCancel.STR_ID = "STR_Cancel";
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "STR_Cancel";
            this.btnCancel.Title = "";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // oXMultilangGroupControl1
            // 
            this.oXMultilangGroupControl1.Controls.Add(this.pnlControls);
            this.oXMultilangGroupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.oXMultilangGroupControl1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.oXMultilangGroupControl1.Location = new System.Drawing.Point(0, 0);
            this.oXMultilangGroupControl1.Name = "oXMultilangGroupControl1";
            this.oXMultilangGroupControl1.Size = new System.Drawing.Size(290, 299);
            this.oXMultilangGroupControl1.STR_ID = "STR_IMAGES";
            this.oXMultilangGroupControl1.STRING_ID = "";
            this.oXMultilangGroupControl1.TabIndex = 4;
            this.oXMultilangGroupControl1.TabStop = false;
            this.oXMultilangGroupControl1.TextAlignment = System.Drawing.StringAlignment.Near;
            this.oXMultilangGroupControl1.TextLineAlignment = System.Drawing.StringAlignment.Center;
            this.oXMultilangGroupControl1.TitleAligment = PortalBuilder.IDEControls.TitleBoxAligment.Left;
            this.oXMultilangGroupControl1.TitleHeight = 25;
            // 
            // pnlControls
            // 
            this.pnlControls.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlControls.Controls.Add(this.pnlFill);
            this.pnlControls.Controls.Add(this.pnlTop);
            this.pnlControls.Location = new System.Drawing.Point(0, 27);
            this.pnlControls.Name = "pnlControls";
            this.pnlControls.Size = new System.Drawing.Size(287, 270);
            this.pnlControls.TabIndex = 0;
            // 
            // pnlFill
            // 
            this.pnlFill.BackColor = System.Drawing.Color.FromArgb(255, 192, 128);
            this.pnlFill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFill.Location = new System.Drawing.Point(0, 30);
            this.pnlFill.Name = "pnlFill";
            this.pnlFill.Size = new System.Drawing.Size(287, 240);
            this.pnlFill.TabIndex = 1;
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.btnDeleteImage);
            this.pnlTop.Controls.Add(this.btnNewImage);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(287, 30);
            this.pnlTop.TabIndex = 0;
            // 
            // btnDeleteImage
            // 
            this.btnDeleteImage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnDeleteImage.BackgroundImage")));
            this.btnDeleteImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnDeleteImage.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnDeleteImage.Image = ((System.Drawing.Image)(resources.GetObject("btnDeleteImage.Image")));
            this.btnDeleteImage.Location = new System.Drawing.Point(30, 2);
            this.btnDeleteImage.Name = "btnDeleteImage";
            this.btnDeleteImage.Size = new System.Drawing.Size(25, 25);
            this.btnDeleteImage.TabIndex = 1;
            this.btnDeleteImage.ToolTip_STR_ID = "STR_DELATE_IMAGE_ToolTip";
            // 
            // btnNewImage
            // 
            this.btnNewImage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnNewImage.BackgroundImage")));
            this.btnNewImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnNewImage.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnNewImage.Image = ((System.Drawing.Image)(resources.GetObject("btnNewImage.Image")));
            this.btnNewImage.Location = new System.Drawing.Point(2, 2);
            this.btnNewImage.Name = "btnNewImage";
            this.btnNewImage.Size = new System.Drawing.Size(25, 25);
            this.btnNewImage.TabIndex = 0;
            this.btnNewImage.ToolTip_STR_ID = "STR_NEW_IMAGE_ToolTip";
            this.btnNewImage.Click += new System.EventHandler(this.btnNewImage_Click);
            // 
            // FrmImageEditor
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.FromArgb(215, 215, 215);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(290, 334);
            this.Controls.Add(this.oXMultilangGroupControl1);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FrmImageEditor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.panel1.ResumeLayout(false);
            this.oXMultilangGroupControl1.ResumeLayout(false);
            this.pnlControls.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private PortalBuilder.IDEControls.RibbonMenuButton btnOk;
        private PortalBuilder.IDEControls.RibbonMenuButton btnCancel;
        private PortalBuilder.IDEControls.oXMultilangGroupControl oXMultilangGroupControl1;
        private System.Windows.Forms.Panel pnlControls;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Panel pnlFill;
        private PortalBuilder.IDEControls.CommandButton btnDeleteImage;
        private PortalBuilder.IDEControls.CommandButton btnNewImage;
        private ImageListBox m_ImageListBox;
    }
}
