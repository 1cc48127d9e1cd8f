/*
 * Wizard host that runs a fixed set of installer tabs in sorted order and shares one
 * ConfigCollection among them. It registers itself in that state under "INSTALLER", so tabs can
 * reach the Next/Back commands. Each Next call installs the current tab and then shows and
 * initializes the following one. After the last tab it commits every tab and exits the
 * application. A left strip holds one icon label per tab, and the panel's add and remove events
 * highlight the label of the tab being shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

namespace PortalBuilder.PortalInstaler
{
    public partial class ucInstaller : UserControl, IInstaller
    {
        private const int WS_EX_CLIENTEDGE = 0x200;
        private const int WS_EX_DLGMODALFRAME = 0x0001;

        /// <summary>
        /// Holds the tabs in display order; filled and sorted once, in the constructor.
        /// </summary>
        private List<IInstalerTab> m_InstallTabs = new List<IInstalerTab>();
        /// <summary>
        /// Index of the tab now shown. It is -1 until the first Next call, and equals Count once
        /// all tabs have been installed.
        /// </summary>
        private int m_TabIndex = -1;
        private PortalBuilder.Base.ConfigCollection m_State = new PortalBuilder.Base.ConfigCollection();        private IInstallerCommands m_InstallerCommands = null;

        public ucInstaller()
        {
            InitializeComponent();
            m_InstallTabs = new List<IInstalerTab>();
            m_InstallTabs.Add(new ucApplication());
            m_InstallTabs.Add(new ucIISManager());
            m_InstallTabs.Add(new ucDatabaseInstaler());
            m_InstallTabs.Add(new ucSMTP());
            m_InstallTabs.Add(new ucActiveDirectory());
            m_InstallTabs.Add(new ucFinished());
            // List.Sort uses the tabs' own default comparison, so the order they are added in does
            // not decide the wizard order.
            m_InstallTabs.Sort();

            this.pnlInstallTab.ControlRemoved += new ControlEventHandler(pnlInstallTab_ControlRemoved);
            this.pnlInstallTab.ControlAdded += new ControlEventHandler(pnlInstallTab_ControlAdded);
        }


        /// <summary>
        /// Replaces the default state with the caller's collection and registers this control in
        /// it, which CommitAll and the tabs depend on.
        /// </summary>
        public ucInstaller(PortalBuilder.Base.ConfigCollection state):this()
        {
            m_State = state;
            m_State.Add("INSTALLER", this);
        }


        public PortalBuilder.Base.ConfigCollection State
        {
            get { return m_State; }
            set
            {
                m_State = value;
                if (m_State != null ) m_State.Add("INSTALLER", this);
            }
        }
        #region events

        /// <summary>
        /// Matches the newly added tab control to its icon label and gives that label the panel's
        /// colour, so it reads as the selected step.
        /// </summary>
        void pnlInstallTab_ControlAdded(object sender, ControlEventArgs e)
        {
            foreach (Control c in this.pnlImages.Controls)
            {
                if (c is InstalTabButton && (c as InstalTabButton).Tab.Control == e.Control)
                    c.BackColor = pnlInstallTab.BackColor;
            }

            e.Control.Dock = DockStyle.Fill;
        }


        /// <summary>
        /// Clears every highlight. Next always clears the panel before adding, so exactly the new
        /// tab's label ends up highlighted.
        /// </summary>
        void pnlInstallTab_ControlRemoved(object sender, ControlEventArgs e)
        {
            foreach (Control c in this.pnlImages.Controls)
            {
                c.BackColor = Color.Transparent;
            }
        }


        #endregion
        ~ucInstaller()
        {
        }
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // The WS_EX_DLGMODALFRAME extended style gives the control a double dialog-style
                // border.
                cp.ExStyle |= WS_EX_DLGMODALFRAME;
                return cp;
            }
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Each label is docked to the top and brought to the front, which docks it after the
            // previous ones, so the icons run top to bottom in tab order.
            foreach (IInstalerTab tab in m_InstallTabs)
            {
                Control control = new InstalTabButton(tab ); 
                this.pnlImages.Controls.Add(control);
                control.BringToFront();
            }
            // InstallerCommands must be assigned before the control loads, or this line throws.
            m_InstallerCommands.AllowBack = false;
        }


        #region IInstaller Members

        /// <summary>
        /// With six tabs, the first call only shows tab 0. Calls two to six install the current tab
        /// and show the next one, and the seventh call installs tab 5 and commits everything.
        /// AllowNext is cleared first so the button stays disabled while a step runs.
        /// </summary>
        public void Next()
        {
            m_InstallerCommands.AllowNext = false;
            if (m_TabIndex >= 0)
            {
                IInstalerTab currTab = m_InstallTabs[m_TabIndex];
                currTab.Install(m_State);
            }
            m_TabIndex++;
            if (m_TabIndex == m_InstallTabs.Count)
            {
                // If a commit fails, the wizard stays open with Next disabled and the index left
                // at Count.
                if(!CommitAll()) return;
                Form f = this.FindForm();
                f.Close();
                Application.Exit();
            }
            else
            {
                IInstalerTab tab = m_InstallTabs[m_TabIndex];
                pnlInstallTab.Controls.Clear();
                pnlInstallTab.Controls.Add(tab.Control);
                if (m_TabIndex <= m_InstallTabs.Count) m_InstallerCommands.AllowNext = true;

                // Initialize runs only once per tab, so a tab keeps its entered values however the
                // wizard reaches it.
                if (!tab.IsInitialized)
                    tab.Initialize(m_State);
            }
        }
        
        public bool IsLastTab
        {
            // True while the final tab, index Count minus one, is shown.
            get { return m_TabIndex == (m_InstallTabs.Count - 1); }
        }

        public IEnumerable<IInstalerTab> Installers
        {
            get
            {
                IEnumerable<IInstalerTab> installers = m_InstallTabs;
                return installers;
            }
        }

        public IInstallerCommands InstallerCommands
        {
            get { return m_InstallerCommands; }
            set { m_InstallerCommands = value; }
        }

        #endregion

        #region IInstaller Members


        Base.ConfigCollection IInstaller.State
        {
            get { return m_State; }
        }

        #endregion

        #region private 

        ///commit and save data for all installers
        private bool CommitAll()
        {
            bool commitOk = true;
            try
            {
                // The installer is taken from the shared state, which holds this control under
                // "INSTALLER".
                IInstaller installer = m_State["INSTALLER"] as IInstaller;
                bool allowNext = installer.InstallerCommands.AllowNext;
                installer.InstallerCommands.AllowNext = false;
                // Tabs commit in wizard order. The first exception stops the loop, so later tabs
                // are not committed, and the exception is shown in a message box.
                foreach (IInstalerTab tab in installer.Installers)
                {
                    tab.Commit(installer.State);
                }
                installer.InstallerCommands.AllowNext = allowNext;
            }
            catch (Exception ex)
            {
                commitOk = false;
                MessageBox.Show(ex.ToString());
            }
            return commitOk;
        }
        #endregion

        #region temp
        /// <summary>
        /// Icon-only label for one tab. ControlAdded uses its Tab property to find the label to
        /// highlight.
        /// </summary>
        internal class InstalTabButton : Label
        {
            private IInstalerTab m_InstallTab;
            public InstalTabButton(IInstalerTab installTab)
            {
                m_InstallTab = installTab;
                this.Image = m_InstallTab.Icon;
                this.Text = string.Empty;
                this.BackColor = Color.Transparent;
                this.Dock = DockStyle.Top;
            
                this.Size = new System.Drawing.Size(45, 45);
            }

            public IInstalerTab Tab
            {
                get { return m_InstallTab; }
            }
        }
        #endregion
    }
}
