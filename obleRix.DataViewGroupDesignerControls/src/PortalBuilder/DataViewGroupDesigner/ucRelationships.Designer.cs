namespace PortalBuilder.DataViewGroupDesigner
{
    public partial class ucRelationships
    {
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
            this.lblParentColumn = new System.Windows.Forms.Label();
            this.chbSelected = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // lblParentColumn
            // 
            this.lblParentColumn.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblParentColumn.AutoSize = true;
            this.lblParentColumn.Location = new System.Drawing.Point(19, 3);
            this.lblParentColumn.Name = "lblParentColumn";
            this.lblParentColumn.Size = new System.Drawing.Size(73, 13);
            this.lblParentColumn.TabIndex = 0;
            this.lblParentColumn.Text = "ParentColumn";
            this.lblParentColumn.Resize += new System.EventHandler(this.lblParentColumn_Resize);
            // 
            // chbSelected
            // 
            this.chbSelected.AutoSize = true;
            this.chbSelected.Location = new System.Drawing.Point(2, 2);
            this.chbSelected.Name = "chbSelected";
            this.chbSelected.Size = new System.Drawing.Size(15, 14);
            this.chbSelected.TabIndex = 1;
            this.chbSelected.UseVisualStyleBackColor = true;
            this.chbSelected.CheckedChanged += new System.EventHandler(this.chbSelected_CheckedChanged);
            // 
            // ucRelationships
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.chbSelected);
            this.Controls.Add(this.lblParentColumn);
            this.Name = "ucRelationships";
            this.Size = new System.Drawing.Size(95, 19);
            this.Load += new System.EventHandler(this.ucRelationships_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblParentColumn;
        private System.Windows.Forms.CheckBox chbSelected;
    }
}
