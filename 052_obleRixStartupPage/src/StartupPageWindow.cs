/*
 * The start page the IDE opens in its document area (View > Startup page). It shows a heading
 * and a short text; the area below them is where the page's entries go.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PortalBuilder.IDE;

namespace obleRix.StartupPage
{
    public class StartupPageWindow : UserControl, IWindowContent
    {
        #region Private Fields
        private IWorkspaceWindow m_WorkspaceWindow = null;
        private Label lblTitle;
        private Label lblText;
        private Panel pnlBody;
        #endregion

        public StartupPageWindow()
        {
            InitializeComponent();
            Dock = DockStyle.Fill;
        }

        #region IWindowContent Members

        public Control Control
        {
            get { return this; }
        }

        /// <summary>
        /// Setting the window gives it the page's title.
        /// </summary>
        public IWorkspaceWindow WorkspaceWindow
        {
            get
            {
                return m_WorkspaceWindow;
            }
            set
            {
                m_WorkspaceWindow = value;
                if (m_WorkspaceWindow != null)
                    m_WorkspaceWindow.Title = "Startup page";
            }
        }

        /// <summary>
        /// The page holds nothing to save.
        /// </summary>
        public bool IsDirty
        {
            get { return false; }
            set { }
        }

        public bool IsReadOnly
        {
            get { return true; }
        }

        public bool IsViewOnly
        {
            get { return true; }
        }

        public event EventHandler DirtyChanged;

        public bool CloseContent()
        {
            return true;
        }

        #endregion

        /// <summary>
        /// Heading and text at the top; pnlBody fills the rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTitle = new Label();
            this.lblText = new Label();
            this.pnlBody = new Panel();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Dock = DockStyle.Top;
            this.lblTitle.Font = new Font("Verdana", 18F, FontStyle.Bold);
            this.lblTitle.ForeColor = Color.MidnightBlue;
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Padding = new Padding(20, 20, 0, 0);
            this.lblTitle.Size = new Size(600, 70);
            this.lblTitle.Text = "PortalBuilder";
            // 
            // lblText
            // 
            this.lblText.Dock = DockStyle.Top;
            this.lblText.Name = "lblText";
            this.lblText.Padding = new Padding(22, 0, 0, 0);
            this.lblText.Size = new Size(600, 30);
            this.lblText.Text = "Design web portals: data, pages, layouts, navigation, processes and security.";
            // 
            // pnlBody
            // 
            this.pnlBody.Dock = DockStyle.Fill;
            this.pnlBody.Name = "pnlBody";
            this.pnlBody.Padding = new Padding(20);
            // 
            // StartupPageWindow
            // 
            this.BackColor = Color.White;
            this.Controls.Add(this.pnlBody);
            this.Controls.Add(this.lblText);
            this.Controls.Add(this.lblTitle);
            this.Font = new Font("Verdana", 8.25F);
            this.Name = "StartupPageWindow";
            this.Size = new Size(600, 400);
            this.ResumeLayout(false);
        }
    }
}
