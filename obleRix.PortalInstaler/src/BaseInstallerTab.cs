using System;
using System.Drawing;
using System.Windows.Forms;
using PortalBuilder.Base;

namespace PortalBuilder.PortalInstaler
{
    /// <summary>
    /// A wizard page: a header with its image above the page's own controls, its place in the
    /// page order (m_Index) and the steps that the installer calls.
    /// </summary>
    public class BaseInstallerTab : UserControl, IInstalerTab
    {
        protected int m_Index = 0;
        protected Image m_Image = null;
        private bool m_IsInitialized = false;
        private Label lblHeader;

        public BaseInstallerTab()
        {
            this.lblHeader = new Label();
            this.lblHeader.Dock = DockStyle.Top;
            this.lblHeader.Height = 50;
            this.lblHeader.ImageAlign = ContentAlignment.MiddleLeft;
            this.Controls.Add(this.lblHeader);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            lblHeader.Image = m_Image;
        }

        public Control Control
        {
            get { return this; }
        }

        public Image Icon
        {
            get { return m_Image; }
        }

        public bool IsInitialized
        {
            get { return m_IsInitialized; }
        }

        public virtual void Initialize(ConfigCollection state)
        {
            m_IsInitialized = true;
        }

        public virtual void Install(ConfigCollection state)
        {
        }

        public virtual void Commit(ConfigCollection state)
        {
        }

        public virtual void Rollback(ConfigCollection state)
        {
        }

        /// <summary>
        /// Shows what the page is doing in the title of the wizard's window.
        /// </summary>
        protected void SetStatusMessage(string message)
        {
            Form form = FindForm();
            if (form != null)
                form.Text = message;
        }

        public int CompareTo(object other)
        {
            return m_Index.CompareTo(((BaseInstallerTab)other).m_Index);
        }
    }
}
