using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


using PortalBuilder.IDE;
using PortalBuilder.Model;

namespace PortalBuilder.PortalDialogs.RequestPermission
{
    using static PortalBuilder.IDE.cydeNex;
    partial class FrmRequestPermissionEditor
    {
        #region Variables

        private Panel pnlTop;

        private RequestPermissionGrid m_PermissionGrid = null;

        private List<IRequestPermissionItem> m_PermissionItems = null;
        private IRequestPermissions2 m_RequestPermission = null;
        private IWorkspaceDialog m_WorkspaceDialog = null;
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Overrides

        protected override void Dispose(bool disposing)
        {
            m_RequestPermission = null;
            m_PermissionItems = null;

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Designer Generated Code

        private void InitializeComponent()
        {
            this.pnlTop = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(387, 317);
            this.pnlTop.TabIndex = 0;
            // 
            // FrmRequestPermissionEditor
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(215)))));
            this.Controls.Add(this.pnlTop);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Name = "FrmRequestPermissionEditor";
            this.Size = new System.Drawing.Size(387, 317);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
