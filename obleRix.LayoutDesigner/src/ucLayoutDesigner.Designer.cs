namespace PortalBuilder.LayoutDesigner
{
    partial class ucLayoutDesigner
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

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "ucLayoutDesigner";
            this.Size = new System.Drawing.Size(262, 226);
            this.ResumeLayout(false);
        }
    }
}
