/*
 * Dock panel that hosts one pad's control and takes its title and icon from the pad. Closing its
 * tab hides the panel instead of destroying it. Its persist string is the pad name, so saved dock
 * layouts can map back to the pad.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI;
using PortalBuilder.IDE;


namespace obleRix.Workspace
{
    public class WorkspacePad : DockContent
    {
        private IContainer components = null;
        private IPadContent m_PadContent = null;
        private Icon m_Icon = null;

        protected override void Dispose(bool disposing)
        {
            // Controls are cleared first so the pad's control is detached, not disposed along with
            // this panel's children; the icon made in the constructor belongs to this panel and is
            // disposed here.
            this.Controls.Clear();
            m_PadContent = null;
            TabText = string.Empty;
            Icon = null;
            if (disposing && m_Icon != null) { m_Icon.Dispose(); m_Icon = null; }
            // Clean up any resources being used.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // WorkspacePad
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Name = "WorkspacePad";
            this.ResumeLayout(false);

        }

        #endregion


        public WorkspacePad()
        {
            //
            // Init the InitalizeComponent
            //
            InitializeComponent();
            this.DockHandler.HideOnClose = true;
        }

        public IPadContent PadContent
        {
            get
            {
                return m_PadContent;
            }
        }

        protected override string GetPersistString() 
        {
            // A panel without a pad falls back to the DockContent default.
            if (m_PadContent != null) return m_PadContent.PadName;
            return base.GetPersistString();
        }




        public WorkspacePad(IPadContent padContent)
            : this()
        {
            m_PadContent = padContent;
            TabText = padContent.Title;
            // An icon is made only when the pad supplies a bitmap.
            if (m_PadContent.Icon != null)
            {
                m_Icon = PortalBuilder.Base.Baseservices.ResourceService.IconFromBitmap(m_PadContent.Icon);
                this.Icon = m_Icon;
            }
            this.Controls.Add(m_PadContent.Control);
        }
    }
}
