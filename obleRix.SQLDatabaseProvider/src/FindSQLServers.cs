/*
 * A WinForms control that lets the user choose a SQL Server instance and an authentication mode,
 * test the connection, and produce a connection string for the provider manager. Initialize stores
 * a database name and then runs OnInitialize, which fills the server list from SqlLocator and
 * loads the current values from PortalConfig. The chosen server, authentication mode and database
 * are kept in the m_ fields, and the combo box and radio button events keep them up to date.
 * GetConnectionString() writes the current choices back into PortalConfig and builds the
 * connection string for the stored database. The test button builds one for master instead.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Data.SqlClient;
using PortalBuilder.Base;
using PortalBuilder.IDE;

namespace PortalBuilder.SQLDatabaseProviders
{
    public partial class FindSQLServers : UserControl,IDBProviderManagerConfig, IDisposable
    {
        public FindSQLServers()
        {
            InitializeComponent();
            // TextChanged is routed to the same handler, so a server name typed into the box
            // updates m_SQLserver just as a selection from the list does.
            cmbBoxFindSQLserver.TextChanged += cmbBoxFindSQLserver_SelectedIndexChanged;
        }

        protected void OnInitialize()
        {

            // Preencher lista de servidores disponíveis
            string[] servers = SqlLocator.GetServers();
            if (servers != null)
            {
                foreach (string server in servers)
                    cmbBoxFindSQLserver.Items.Add(server);
            }
            else
            {
                cmbBoxFindSQLserver.Text = "(local)";
            }

            // Preencher campos com o valor corrente
            if (PortalConfig.Config.SQLAuthorization.ToLower() == "sql")
            {
                m_Authentication = "SQL";
                this.radioButtonSQL.Checked = true;
            }
            else
            {
                m_Authentication = "WIN";
                this.radioButtonWIN.Checked = true;
            }

            txtUser.Text = PortalConfig.Config.SQLUserName;
            txtPass.Text = PortalConfig.Config.SQLPassword;
            // Setting Text raises TextChanged, which stores any non-empty name. The next line also
            // covers an empty configured server, which that handler would skip.
            cmbBoxFindSQLserver.Text = PortalConfig.Config.SQLServer;
            m_SQLserver = PortalConfig.Config.SQLServer;
            // This replaces the dataModelName that Initialize stored just before calling here with
            // the database name from the configuration.
            m_DatabseName = PortalConfig.Config.SQLDatabase;
            SelectAuthentication();
        }

        #region Campos privados

        private string m_SQLserver = string.Empty;
        private string m_Authentication = string.Empty;
        private string m_DatabseName = string.Empty;
        private bool m_IsInitialized = false;

        #endregion

        #region Eventos

        /// <summary>
        /// Empty text is ignored, so clearing the box keeps the last server that was entered.
        /// </summary>
        private void cmbBoxFindSQLserver_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbBoxFindSQLserver.Text != "")
                m_SQLserver = cmbBoxFindSQLserver.Text;
        }

        /// <summary>
        /// If neither radio button is checked, m_Authentication keeps its previous value. The
        /// user/password panel is enabled only in SQL mode.
        /// </summary>
        private void SelectAuthentication()
        {
            if (this.radioButtonSQL.Checked)
                m_Authentication = "SQL";
            if (this.radioButtonWIN.Checked)
                m_Authentication = "WIN";

            if (m_Authentication == "SQL")
            {
                this.pnlUser.Enabled = true;
            }
            else
            {
                this.pnlUser.Enabled = false;
            }
        }

        private void radioButtonWIN_CheckedChanged(object sender, EventArgs e)
        {
            SelectAuthentication();
        }

        #endregion

        /// <summary>
        /// Any value other than "win", including the empty string used before Initialize, takes the
        /// SQL-credentials branch. SqlConnectionStringBuilder quotes each value, so a password
        /// containing ';' does not break the string.
        /// </summary>
        protected string GetConnectionString(string dataBase)
        {
            string connectionString = string.Empty;
            string serverName = m_SQLserver;
            string databseName = dataBase;
            string authentication = m_Authentication;
            string userName = txtUser.Text;
            string pass = txtPass.Text;

            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            builder.DataSource = serverName ?? string.Empty;
            if (authentication.ToLower() == "win")
            {
                builder.IntegratedSecurity = true;
                builder.PersistSecurityInfo = false;
                builder.InitialCatalog = databseName ?? string.Empty;
            }
            else
            {
                builder.InitialCatalog = databseName ?? string.Empty;
                builder.UserID = userName ?? string.Empty;
                builder.Password = pass ?? string.Empty;
            }
            connectionString = builder.ConnectionString;
            return connectionString;
        }

        /// <summary>
        /// Connects to master so the test can succeed even before the target database exists. The
        /// message box is shown from finally, so it appears for both success and failure.
        /// </summary>
        private void btnTestConnection_Click(object sender, EventArgs e)
        {
            string msg = "";
            SqlConnection conn = null;

            bool connectionSucess = false;
            try
            {
                conn = new SqlConnection(GetConnectionString("master"));
                conn.Open();
                connectionSucess = true;
                msg = string.Format("{0}", cydeNex.Language.GetString("STR_Connection_Sucess"));
            }
            catch (Exception ex)
            {
                connectionSucess = false;
                msg = string.Format("{0}\n{1}", cydeNex.Language.GetString("STR_Connection_Fail"), ex.Message);
            }
            finally
            {
                // conn stays null only if the SqlConnection constructor threw, for example on a
                // malformed connection string.
                if (conn != null)
                    conn.Close();
                MessageBox.Show(msg);
            }
        }

        #region IDBProviderManagerConfig Members

        public Control Control
        {
            get { return this;  }
        }

        /// <summary>
        /// Besides returning the string, this overwrites the five SQL keys in PortalConfig with the
        /// current control values, including the password as typed.
        /// </summary>
        public string GetConnectionString()
        {
            PortalConfig.Config["KEY_SQLServer"]= m_SQLserver;
            PortalConfig.Config["KEY_SQLDatabase"]= m_DatabseName;
            PortalConfig.Config["KEY_SQLAuthorization"]= m_Authentication;
            PortalConfig.Config["KEY_SQLUserName"] = txtUser.Text;
            PortalConfig.Config["KEY_SQLPassword"] = txtPass.Text;
            
            return GetConnectionString(m_DatabseName);
        }

        public bool IsValidConfig()
        {
            return true;
        }

        /// <summary>
        /// Must run before GetConnectionString so that the fields hold the configured values. It
        /// always reports true.
        /// </summary>
        public bool Initialize(string dataModelName)
        {
             m_DatabseName = dataModelName;
            OnInitialize();
            m_IsInitialized = true;
            return m_IsInitialized;
        }

        public bool IsInitialized
        {
            get { return m_IsInitialized; }
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Hides the inherited Dispose with 'new' and simply forwards to it.
        /// </summary>
        public new void Dispose()
        {
            base.Dispose();
        }

        #endregion

        /// <summary>
        /// Both radio buttons lead to the same recomputation, so the mode and the panel state
        /// follow whichever button is now checked.
        /// </summary>
        private void radioButtonSQL_CheckedChanged(object sender, EventArgs e)
        {
            SelectAuthentication();
        }
    }
}
