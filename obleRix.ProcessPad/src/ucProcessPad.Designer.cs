namespace PortalBuilder.ProcessPad
{
    partial class ucProcessPad
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucProcessPad));
            this.trvProcesses = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // trvProcesses
            // 
            this.trvProcesses.ImageIndex = 0;
            this.trvProcesses.ImageList = this.imageList1;
            this.trvProcesses.LabelEdit = true;
            this.trvProcesses.Location = new System.Drawing.Point(11, 7);
            this.trvProcesses.Name = "trvProcesses";
            this.trvProcesses.SelectedImageIndex = 0;
            this.trvProcesses.Size = new System.Drawing.Size(121, 97);
            this.trvProcesses.TabIndex = 0;
            this.trvProcesses.DoubleClick += new System.EventHandler(this.trvProcesses_DoubleClick);
            this.trvProcesses.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.trvProcesses_AfterLabelEdit);
            this.trvProcesses.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.trvProcesses_KeyPress);
            this.trvProcesses.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.trvProcesses_NodeMouseClick);
            this.trvProcesses.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.trvProcesses_BeforeLabelEdit);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Processes.png");
            this.imageList1.Images.SetKeyName(1, "Process.png");
            // 
            // ucProcessPad
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.trvProcesses);
            this.Name = "ucProcessPad";
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.TreeView trvProcesses;
    }
}
