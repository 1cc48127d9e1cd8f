using System;
using System.Configuration;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using PortalBuilder.Base;
using PortalBuilder.IDEServices;

namespace PortalBuilder.PortalInstaler
{
    /// <summary>
    /// The window of the installer: the wizard with its Back and Next buttons. The wizard closes
    /// it after its last page has committed; the settings are then saved into the application's
    /// folder chosen on the first page.
    /// </summary>
    public class frmInstaller : Form, IInstallerCommands
    {
        private ucInstaller m_Installer;
        private Button btnBack;
        private Button btnNext;

        public frmInstaller()
        {
            ConfigCollection state = new ConfigCollection();
            m_Installer = new ucInstaller(state);
            m_Installer.InstallerCommands = this;
            m_Installer.Dock = DockStyle.Fill;
            btnBack = new Button();
            btnBack.Text = "< Back";
            btnNext = new Button();
            btnNext.Name = "btnNext";
            btnNext.Text = "Next >";
            btnNext.Click += new EventHandler(btnNext_Click);
            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.Height = 32;
            buttons.Controls.Add(btnNext);
            buttons.Controls.Add(btnBack);
            Controls.Add(m_Installer);
            Controls.Add(buttons);
            ClientSize = new System.Drawing.Size(422, 382);
            Text = "Portal Installer";
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            m_Installer.Next();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            ConfigCollection state = ((IInstaller)m_Installer).State;
            m_Installer.Next();
            if (IsDisposed)
                PortalConfig.Save(((PortalApplication)state["PORTAL_APPLICTION"]).Path);
        }

        public bool AllowNext
        {
            get { return btnNext.Enabled; }
            set { btnNext.Enabled = value; }
        }

        public bool AllowBack
        {
            get { return btnBack.Enabled; }
            set { btnBack.Enabled = value; }
        }

        [STAThread]
        static void Main()
        {
            // Mono's registry has no .NET Framework entry: the folder that IISManager looks for
            // aspnet_regiis in comes from the setting.
            Registry.LocalMachine.CreateSubKey(@"Software\Microsoft\.NetFramework").SetValue("InstallRoot",
                Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["FrameworkInstallRoot"]));
            Application.EnableVisualStyles();
            Application.Run(new frmInstaller());
            // The IDE's services (the log service's queue thread among them) end as the IDE's do.
            oXIDEServices.Services.Dispose();
        }
    }
}
