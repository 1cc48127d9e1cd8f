/*
 * The start page the IDE opens in its document area (View > Startup page). Below a heading and a
 * short text it offers New portal and Open portal, and the recent portals, each opening its file.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PortalBuilder.Base;
using PortalBuilder.IDE;
using PortalBuilder.IDEServices;

namespace obleRix.StartupPage
{
    public class StartupPageWindow : UserControl, IWindowContent
    {
        #region Private Fields
        private IWorkspaceWindow m_WorkspaceWindow = null;
        private Label lblTitle;
        private Label lblText;
        private Panel pnlBody;
        private FlowLayoutPanel pnlRecent;
        #endregion

        public StartupPageWindow()
        {
            // InitializeComponent must run first because it creates pnlBody, which the lines below
            // fill.
            InitializeComponent();
            Dock = DockStyle.Fill;
            // Docked to the top with AutoSize, the panel of fixed links and the recent heading
            // takes only the height it needs.
            FlowLayoutPanel entries = new FlowLayoutPanel();
            entries.Dock = DockStyle.Top;
            entries.FlowDirection = FlowDirection.TopDown;
            entries.AutoSize = true;
            // New and Open pass no owner. Each recent entry passes its file path as the owner of
            // the same LoadPortal command.
            entries.Controls.Add(NewLink(cydeNex.Language.GetString("STR_NEW_PORTAL"), "NewPortal", null));
            entries.Controls.Add(NewLink(cydeNex.Language.GetString("STR_OPEN_PORTAL"), "LoadPortal", null));
            Label recent = new Label();
            recent.Text = cydeNex.Language.GetString("STR_RECENT_PORTALS");
            // The bold font is derived from the control's Font, which InitializeComponent has
            // already set to Verdana 8.25.
            recent.Font = new Font(Font, FontStyle.Bold);
            recent.AutoSize = true;
            recent.Margin = new Padding(3, 20, 3, 3);
            entries.Controls.Add(recent);
            pnlRecent = new FlowLayoutPanel();
            pnlRecent.Dock = DockStyle.Fill;
            pnlRecent.FlowDirection = FlowDirection.TopDown;
            // Docking lays out the controls added last first. Adding entries after pnlRecent puts
            // entries at the top and lets pnlRecent fill the space that remains.
            pnlBody.Controls.Add(pnlRecent);
            pnlBody.Controls.Add(entries);
            FillRecent();
            // The page subscribes to events of shared managers, which keep a reference to it, so
            // Dispose removes both handlers.
            oXPortalManager.Manager.PortalLoaded += new EventHandler(Portals_Changed);
            oXPortalSaver.Saver.PortalSaved += new EventHandler(Portals_Changed);
        }

        /// <summary>
        /// A link that runs a command, with the given owner, when it is clicked.
        /// </summary>
        private LinkLabel NewLink(string text, string commandID, object owner)
        {
            LinkLabel link = new LinkLabel();
            link.Text = text;
            link.AutoSize = true;
            // The anonymous method captures commandID and owner, so each link runs its own command
            // with its own argument.
            link.LinkClicked += delegate { tellaRio.Factory.ExecudeCommand(commandID, owner); };
            return link;
        }

        /// <summary>
        /// Lists the recent portals, the newest first.
        /// </summary>
        private void FillRecent()
        {
            pnlRecent.Controls.Clear();
            IMRUService mru = oXIDEServices.Services.GetService<IMRUService>();
            // Without an MRU service, the recent list stays empty.
            if (mru == null)
                return;
            foreach (string file in mru.GetMRUList())
                pnlRecent.Controls.Add(NewLink(file, "LoadPortal", file));
        }

        /// <summary>
        /// The list is filled again once the command that opened or saved the portal has recorded it.
        /// </summary>
        private void Portals_Changed(object sender, EventArgs e)
        {
            // BeginInvoke needs a window handle. Before the handle exists the event is skipped,
            // since the constructor has already filled the list. Otherwise FillRecent is queued to
            // run on the UI thread after the current handler returns.
            if (IsHandleCreated)
                BeginInvoke(new MethodInvoker(FillRecent));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // A new delegate instance removes the earlier handler because delegates compare
                // equal when their target and method match.
                oXPortalManager.Manager.PortalLoaded -= new EventHandler(Portals_Changed);
                oXPortalSaver.Saver.PortalSaved -= new EventHandler(Portals_Changed);
            }
            base.Dispose(disposing);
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
            // Assigned values are ignored, so the page never reports changes.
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

        /// <summary>
        /// Returning true lets the page close at once, with nothing to confirm.
        /// </summary>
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
