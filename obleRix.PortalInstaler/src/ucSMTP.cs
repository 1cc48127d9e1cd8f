/*
 * Wizard step that collects the SMTP host, port, user and password. Initialize fetches the
 * installer from the shared state, enables Next and fills the fields from PortalConfig. Each edit
 * in any of the five text boxes re-runs the validation in txtSMTPHost_TextChanged. Commit writes
 * the values back to PortalConfig.Config.
 */
using System;
using System.Windows.Forms;

namespace PortalBuilder.PortalInstaler
{
    public partial class ucSMTP : BaseInstallerTab
    {
        private IInstaller m_Instaler = null;

        public ucSMTP()
        {
            InitializeComponent();
            m_Index = 5;
            m_Image = PortalBuilder.PortalInstaler.Properties.Resource.e_mail;
        }
        ~ucSMTP() { }

        public override void Initialize(PortalBuilder.Base.ConfigCollection state)
        {
            base.Initialize(state);
            // The installer must already be registered under "INSTALLER"; the text-change handler
            // reuses this reference.
            m_Instaler = state["INSTALLER"] as IInstaller;
            m_Instaler.InstallerCommands.AllowNext = true;

            this.txtSMTPHost.Text = PortalConfig.Config.SMTPHost;
            this.txtSMTPUser.Text = PortalConfig.Config.LDAPUser;
            this.txtLSMTPUserPassword.Text = PortalConfig.Config.LDAPPassword;
            this.txtSMTPHostPort.Text = PortalConfig.Config.SMTPPort.ToString();
        }

        public override void Install(PortalBuilder.Base.ConfigCollection state)
        {
            base.Install(state);

        }

        public override void Commit(PortalBuilder.Base.ConfigCollection state)
        {
            base.Commit(state);
            PortalConfig.Config.SMTPUserPassword = this.txtLSMTPUserPassword.Text;
            PortalConfig.Config.SMTPUser = this.txtSMTPUser.Text;
            PortalConfig.Config.SMTPHost = txtSMTPHost.Text;
            // A port that is not a number makes int.Parse throw a FormatException, which CommitAll
            // reports, and the commit then stops.
            PortalConfig.Config.SMTPPort = int.Parse(this.txtSMTPHostPort.Text);
        }

        public override void Rollback(PortalBuilder.Base.ConfigCollection state)
        {
            base.Rollback(state);
        }

        private void chkUseLDAP_CheckedChanged(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(txtSMTPHost.Text) || String.IsNullOrEmpty(txtSMTPUser.Text) || String.IsNullOrEmpty(txtLSMTPUserPassword.Text) || txtLSMTPUserPassword.Text != this.txtLSMTPUserPasswordConfirm.Text)
            {
                m_Instaler.InstallerCommands.AllowNext = false;
                return;
            }

            m_Instaler.InstallerCommands.AllowNext = true;
        }

        private void txtSMTPHost_TextChanged(object sender, EventArgs e)
        {
            // Next is enabled only when host, user and password are non-empty and the password
            // equals its confirmation. The port is not checked here.
            bool validateFields = !String.IsNullOrEmpty(txtSMTPHost.Text) && !String.IsNullOrEmpty(txtSMTPUser.Text) && !String.IsNullOrEmpty(txtLSMTPUserPassword.Text);
            if (!validateFields)
            {
                m_Instaler.InstallerCommands.AllowNext = false;
                return;
            }else validateFields = txtLSMTPUserPassword.Text == this.txtLSMTPUserPasswordConfirm.Text;
            if (!validateFields)
            {
                m_Instaler.InstallerCommands.AllowNext = false;
                return;
            }
            m_Instaler.InstallerCommands.AllowNext = true;
         }
    }
}
