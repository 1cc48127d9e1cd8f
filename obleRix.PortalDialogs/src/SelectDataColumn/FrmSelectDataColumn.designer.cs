using System;
using System.Drawing;
using System.Windows.Forms;

using PortalBuilder.Base.Factory;
using PortalBuilder.IDE;
using PortalBuilder.IDEControls;
using obleRix.IDEControls;
using PortalBuilder.IDEServices;
using PortalBuilder.Model;

namespace PortalBuilder.PortalDialogs.SelectDataColumn
{
    public partial class FrmSelectDataColumn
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
            m_DataGroup = null;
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
            this.btnNewColumn = new CommandButton();
            this.btnEditColumn = new CommandButton();
            this.btnDeleteColumn = new CommandButton();
            this.pnlCommands = new System.Windows.Forms.Panel();
            this.pnlList = new Panel();
            this.chkShowSystemDG = new oXMultilangCheckBox();
            this.pnlCommands.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnNewColumn
            // 
            this.btnNewColumn.BackgroundImage = Properties.Resources.column_New;
            this.btnNewColumn.BackgroundImageLayout = ImageLayout.Center;
            this.btnNewColumn.DialogResult = DialogResult.None;
            this.btnNewColumn.Dock = DockStyle.Left;
            this.btnNewColumn.Image = Properties.Resources.column_New;
            this.btnNewColumn.Location = new Point(3, 3);
            this.btnNewColumn.Name = "btnNewColumn";
            this.btnNewColumn.Size = new Size(25, 24);
            this.btnNewColumn.TabIndex = 0;
            this.btnNewColumn.ToolTip_STR_ID = "";
            this.btnNewColumn.Click += new EventHandler(btnNewColumn_Click);
            // 
            // btnEditColumn
            // 
            this.btnEditColumn.BackgroundImage = Properties.Resources.column_edit;
            this.btnEditColumn.BackgroundImageLayout = ImageLayout.Center;
            this.btnEditColumn.DialogResult = DialogResult.None;
            this.btnEditColumn.Dock = DockStyle.Left;
            this.btnEditColumn.Image = Properties.Resources.column_edit;
            this.btnEditColumn.Location = new Point(28, 3);
            this.btnEditColumn.Name = "btnEditColumn";
            this.btnEditColumn.Size = new Size(25, 24);
            this.btnEditColumn.TabIndex = 1;
            this.btnEditColumn.ToolTip_STR_ID = "";
            this.btnEditColumn.Click += new EventHandler(btnEditColumn_Click);
            // 
            // btnDeleteColumn
            // 
            this.btnDeleteColumn.BackgroundImage = Properties.Resources.column_Delete;
            this.btnDeleteColumn.BackgroundImageLayout = ImageLayout.Center;
            this.btnDeleteColumn.DialogResult = DialogResult.None;
            this.btnDeleteColumn.Dock = DockStyle.Left;
            this.btnDeleteColumn.Image = Properties.Resources.column_Delete;
            this.btnDeleteColumn.Location = new Point(53, 3);
            this.btnDeleteColumn.Name = "btnDeleteColumn";
            this.btnDeleteColumn.Size = new Size(25, 24);
            this.btnDeleteColumn.TabIndex = 2;
            this.btnDeleteColumn.ToolTip_STR_ID = "";
            this.btnDeleteColumn.Click += new EventHandler(btnDeleteColumn_Click);
            // 
            // pnlCommands
            // 
            this.pnlCommands.Controls.Add(this.btnDeleteColumn);
            this.pnlCommands.Controls.Add(this.btnEditColumn);
            this.pnlCommands.Controls.Add(this.btnNewColumn);
            this.pnlCommands.Dock = DockStyle.Top;
            this.pnlCommands.Location = new Point(5, 5);
            this.pnlCommands.Name = "pnlCommands";
            this.pnlCommands.Padding = new Padding(3);
            this.pnlCommands.Size = new Size(355, 30);
            this.pnlCommands.TabIndex = 0;
            // 
            // pnlList
            // 
            this.pnlList.Dock = DockStyle.Fill;
            this.pnlList.Location = new Point(5, 35);
            this.pnlList.Name = "pnlList";
            this.pnlList.Padding = new Padding(0, 0, 0, 5);
            this.pnlList.Size = new Size(355, 292);
            this.pnlList.TabIndex = 1;
            //          
            // chkShowSystemDG
            //
            this.chkShowSystemDG.AutoSize = true;
            this.chkShowSystemDG.Dock = DockStyle.Bottom;
            this.chkShowSystemDG.Location = new Point(5, 327);
            this.chkShowSystemDG.Name = "chkShowSystemDG";
            this.chkShowSystemDG.Padding = new Padding(0, 0, 0, 5);
            this.chkShowSystemDG.Size = new Size(355, 22);
            this.chkShowSystemDG.STR_ID = "STR_Show_InternalColumns";
            this.chkShowSystemDG.TabIndex = 3;
            this.chkShowSystemDG.Text = "STR_Show_InternalColumns";
            this.chkShowSystemDG.UseVisualStyleBackColor = true;
            this.chkShowSystemDG.CheckedChanged += new EventHandler(chkShowSystemDG_CheckedChanged);
            // 
            // FrmSelectDataColumn
            // 
            this.Controls.Add(this.pnlList);
            this.Controls.Add(this.chkShowSystemDG);
            this.Controls.Add(this.pnlCommands);
            this.Name = "FrmSelectDataColumn";
            this.Padding = new Padding(5);
            this.Size = new Size(365, 354);
            this.pnlCommands.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
