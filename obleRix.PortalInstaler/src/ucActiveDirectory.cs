/*
 * Wizard page for directory-server sign-in. It loads the settings from PortalConfig.Config into a
 * checkbox and three text boxes. It keeps the installer's Next command enabled only while sign-in
 * is off or all three boxes are filled. On Commit it writes the boxes back to the configuration.
 */
using System;
using System.Windows.Forms;
using PortalBuilder.Base;

namespace PortalBuilder.PortalInstaler
{
    public partial class ucActiveDirectory : PortalBuilder.PortalInstaler.BaseInstallerTab
    {
        private IInstaller m_Instaler = null;
        public ucActiveDirectory()
        {
            InitializeComponent();
            m_Index = 6;
            m_Image = PortalBuilder.PortalInstaler.Properties.Resource.ActiveDirectory1;
        }

        ~ucActiveDirectory()
        {

        }

        public override void Initialize(ConfigCollection state)
        {
            base.Initialize(state);
            // This is assigned before the controls are filled, because setting Checked and Text
            // below raises the change handlers, which read this field. If the state has no
            // IInstaller under this key, the field is null and the next line throws.
            m_Instaler = state["INSTALLER"] as IInstaller;
            m_Instaler.InstallerCommands.AllowNext = true;
            // If this changes the checkbox, chkUseLDAP_CheckedChanged runs now, before the boxes
            // are filled. With sign-in on, it sees empty boxes and disables Next, then the three
            // Text assignments re-run the check. If the value is unchanged, no event fires and the
            // panel keeps its designer state.
            chkUseLDAP.Checked = PortalConfig.Config.UseLDAP;
            txtLDAPServer.Text = PortalConfig.Config.LDAPServer;
            txtLDAPUser.Text = PortalConfig.Config.LDAPUser;
            txtLDAPPassword.Text = PortalConfig.Config.LDAPPassword;
        }

        public override void Install(ConfigCollection state)
        {
            base.Install(state);
        }

        public override void Commit(ConfigCollection state)
        {
            base.Commit(state);
            // When unchecked, the stored server, user and password are cleared along with the
            // flag.
            if (chkUseLDAP.Checked)
            {
                PortalConfig.Config.UseLDAP = true;
                PortalConfig.Config.LDAPPassword = txtLDAPPassword.Text;
                PortalConfig.Config.LDAPUser = txtLDAPUser.Text;
                PortalConfig.Config.LDAPServer = txtLDAPServer.Text;
            }
            else
            {
                PortalConfig.Config.UseLDAP = false;
                PortalConfig.Config.LDAPPassword = string.Empty;
                PortalConfig.Config.LDAPUser = string.Empty;
                PortalConfig.Config.LDAPServer = string.Empty;
            }
        }

        public override void Rollback(ConfigCollection state)
        {
            base.Rollback(state);
        }

        /// <summary>
        /// This writes UseLDAP to the configuration immediately, before Commit, and enables the
        /// input panel only while sign-in is on.
        /// </summary>
        private void chkUseLDAP_CheckedChanged(object sender, EventArgs e)
        {
            pnlLDAP.Enabled = chkUseLDAP.Checked;
            PortalConfig.Config.UseLDAP = chkUseLDAP.Checked;
            if (chkUseLDAP.Checked)
            {
                if (string.IsNullOrEmpty(txtLDAPServer.Text) || string.IsNullOrEmpty(txtLDAPUser.Text) || string.IsNullOrEmpty(txtLDAPPassword.Text))
                {
                    m_Instaler.InstallerCommands.AllowNext = false;
                }
                else
                    m_Instaler.InstallerCommands.AllowNext = true;
            }
            else
                m_Instaler.InstallerCommands.AllowNext = true;
        }

        /// <summary>
        /// Shared TextChanged handler for all three boxes. While sign-in is off it leaves Next as
        /// it is, since chkUseLDAP_CheckedChanged has already enabled it.
        /// </summary>
        private void txtLDAPServer_TextChanged(object sender, EventArgs e)
        {
            if (chkUseLDAP.Checked)
            {
                if (string.IsNullOrEmpty(txtLDAPServer.Text) || string.IsNullOrEmpty(txtLDAPUser.Text) || string.IsNullOrEmpty(txtLDAPPassword.Text))
                {
                    m_Instaler.InstallerCommands.AllowNext = false;
                }
                else
                    m_Instaler.InstallerCommands.AllowNext = true;
            }
        }

    }
}
