namespace PortalBuilder.LanguageDesigner
{
    partial class ucLangString
    {
        private System.Windows.Forms.Label lblLanguage;
        private System.Windows.Forms.PictureBox imgLang;
        private System.Windows.Forms.TextBox txtString;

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
            this.lblLanguage = new System.Windows.Forms.Label();
            this.imgLang = new System.Windows.Forms.PictureBox();
            this.txtString = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.imgLang)).BeginInit();
            this.SuspendLayout();
            // 
            // lblLanguage
            // 
            this.lblLanguage.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblLanguage.Location = new System.Drawing.Point(23, 2);
            this.lblLanguage.Name = "lblLanguage";
            this.lblLanguage.Size = new System.Drawing.Size(103, 21);
            this.lblLanguage.TabIndex = 0;
            this.lblLanguage.Text = "LangName:";
            this.lblLanguage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // imgLang
            // 
            this.imgLang.Dock = System.Windows.Forms.DockStyle.Left;
            this.imgLang.Location = new System.Drawing.Point(2, 2);
            this.imgLang.Name = "imgLang";
            this.imgLang.Size = new System.Drawing.Size(21, 21);
            this.imgLang.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.imgLang.TabIndex = 1;
            this.imgLang.TabStop = false;
            // 
            // txtString
            // 
            this.txtString.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtString.Location = new System.Drawing.Point(126, 2);
            this.txtString.Name = "txtString";
            this.txtString.Size = new System.Drawing.Size(275, 21);
            this.txtString.TabIndex = 2;
            // 
            // ucLangString
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.FromArgb(215, 215, 215);
            this.Controls.Add(this.txtString);
            this.Controls.Add(this.lblLanguage);
            this.Controls.Add(this.imgLang);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Name = "ucLangString";
            this.Padding = new System.Windows.Forms.Padding(2);
            this.Size = new System.Drawing.Size(403, 25);
            ((System.ComponentModel.ISupportInitialize)(this.imgLang)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
