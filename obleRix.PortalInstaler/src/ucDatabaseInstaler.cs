using System;
using System.Windows.Forms;
using PortalBuilder.Base;
using PortalBuilder.SQLDatabaseProviders;

namespace PortalBuilder.PortalInstaler
{
    /// <summary>
    /// The database page: the SQL database provider's settings panel (server, authentication,
    /// user and password), filled from the portal's settings; Commit writes them back with the
    /// provider's name.
    /// </summary>
    public class ucDatabaseInstaler : BaseInstallerTab
    {
        private IDBProviderManagerConfig m_ProviderConfig = new FindSQLServers();

        public ucDatabaseInstaler()
        {
            m_Index = 4;
            m_ProviderConfig.Control.Dock = DockStyle.Fill;
            this.Controls.Add(m_ProviderConfig.Control);
            this.Controls.SetChildIndex(m_ProviderConfig.Control, 0);
        }

        public override void Initialize(ConfigCollection state)
        {
            base.Initialize(state);
            m_ProviderConfig.Initialize(PortalConfig.Config.SQLDatabase);
            (state["INSTALLER"] as IInstaller).InstallerCommands.AllowNext = true;
        }

        public override void Commit(ConfigCollection state)
        {
            base.Commit(state);
            m_ProviderConfig.GetConnectionString();
            PortalConfig.Config.DBProvider = "SQLDBProvider";
        }
    }
}
