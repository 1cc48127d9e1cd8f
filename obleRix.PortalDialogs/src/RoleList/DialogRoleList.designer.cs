using System.Windows.Forms;

namespace PortalBuilder.PortalDialogs.RoleList
{
    public partial class DialogRoleList
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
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
            this.lstRoles = new ListView();
            this.colName = new ColumnHeader();
            this.colDescription = new ColumnHeader();
            this.SuspendLayout();
            // 
            // lstRoles
            // 
            this.lstRoles.Columns.AddRange(new ColumnHeader[]{this.colName, this.colDescription});
            this.lstRoles.Dock = DockStyle.Fill;
            this.lstRoles.GridLines = true;
            this.lstRoles.Location = new System.Drawing.Point(0, 0);
            this.lstRoles.Name = "lstRoles";
            this.lstRoles.Size = new System.Drawing.Size(333, 267);
            this.lstRoles.TabIndex = 0;
            this.lstRoles.UseCompatibleStateImageBehavior = false;
            this.lstRoles.View = View.Details;
            // 
            // colName
            // 
            this.colName.Width = 144;
            // 
            // colDescription
            // 
            this.colDescription.Width = 150;
            // 
            // DialogRoleList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lstRoles);
            this.Name = "DialogRoleList";
            this.Size = new System.Drawing.Size(333, 267);
            this.ResumeLayout(false);
        }
        
        #endregion

        private ListView lstRoles;
        private ColumnHeader colName;
        private ColumnHeader colDescription;
    }
}
