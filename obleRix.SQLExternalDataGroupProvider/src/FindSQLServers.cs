/*
 * Shows the SQL servers that SqlLocator finds and lets the user pick a server, a sign-in mode,
 * credentials and a database. Every change is pushed straight into the shared
 * SQLConnection.Connection object, so later calls such as CreateConnectionString see current
 * values. Picking a server opens a connection to its master database and fills the database list.
 * A test button builds its own connection string from the dialog's fields. When the host dialog
 * closes with Ok, all fields are copied to SQLConnection.Connection and SaveConfig persists them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using PortalBuilder.IDE;
using PortalBuilder.IDEControls;
using PortalBuilder;


namespace obleRix.SQLExternalDataGroupProvider
{
    public partial class FindSQLServers : UserControl, IDialogContent
    {
        /// <summary>
        /// OnInitialize runs before ReadConfig, so the server list and the designer default of
        /// Windows sign-in are set up first; the stored values then overwrite the combo texts, text
        /// boxes and sign-in choice.
        /// </summary>
        public FindSQLServers()
        {
            InitializeComponent();
            cmbBoxFindSQLserver.TextChanged += delegate { if (cmbBoxFindSQLserver.Text != "") m_SQLserver = cmbBoxFindSQLserver.Text; };
            OnInitialize();

            // Try to read config already stored
            SQLConnection.Connection.ReadConfig();
            this.cmbBoxFindSQLserver.Text = SQLConnection.Connection.SQLServer;
            this.cmbDataBases.Text = SQLConnection.Connection.Database;
            this.txtPass.Text = SQLConnection.Connection.SQLPassword;
            this.txtUser.Text = SQLConnection.Connection.SQLUserName;
            // Checking this radio raises CheckedChanged, which runs SelectAuthentication, so
            // m_Authentication becomes "SQL" and pnlUser is enabled. The comparison ignores case:
            // a stored "Sql" also matches.
            if (SQLConnection.Connection.SQLAuthorization.ToLower() == "sql") this.radioButtonSQL.Checked = true;
        }

        protected void OnInitialize()
        {
            string[] servers = SqlLocator.GetServers();

            // Configure the combo box with the found Servers
            if (servers != null)
            {
                foreach (string s in servers)
                {
                    this.cmbBoxFindSQLserver.Items.Add(s);
                }
            }
            else
            {
                // When SqlLocator returns null, the list stays empty and only this default text is
                // shown.
                this.cmbBoxFindSQLserver.Text = "(local)";                
            }

            // Only radioButtonWIN is checked at this point, so this stores "WIN" and disables
            // pnlUser until a stored "sql" setting changes it.
            SelectAuthentication();
        }

        /// <summary>
        /// Holds the last server chosen in the combo box; GetConnectionString and the Ok handler
        /// read it.
        /// </summary>
        private string m_SQLserver = string.Empty;
        private string m_Authentication = string.Empty;
        private string m_DatabseName = string.Empty;

        private void cmbBoxFindSQLserver_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Connects to the specified Server and gets a list of its databases
            if (cmbBoxFindSQLserver.Text != "")
            {
                m_SQLserver = cmbBoxFindSQLserver.Text;

                // Save the value
                SQLConnection.Connection.SQLServer = cmbBoxFindSQLserver.Text;

                // Connect to server
                string con = SQLConnection.Connection.CreateConnectionString("master");
                // The connection is kept in m_Connection after the database list has been filled.
                m_Connection = new SqlConnection(con);
                m_Connection.Open();

                // Get DB list
                cmbDataBases.Items.Clear();
                // Clearing first means that switching servers replaces the old database list
                // instead of adding to it.
                cmbDataBases.Items.AddRange(SQLQuery.GetDatabasNames(m_Connection).Cast<string>().ToArray());

            }            
        }

        /// <summary>
        /// If neither radio is checked, m_Authentication keeps its previous value. Any mode other
        /// than "SQL" disables the user and password panel.
        /// </summary>
        private void SelectAuthentication()
        {
            if (this.radioButtonSQL.Checked) m_Authentication = "SQL";
            if (this.radioButtonWIN.Checked) m_Authentication = "WIN";

            if (m_Authentication == "SQL")
            {
                pnlUser.Enabled = true;
            }
            else
            {
                pnlUser.Enabled = false;
            }
            // Set the Selected Value;
            SQLConnection.Connection.SQLAuthorization = m_Authentication;
        }

        /// <summary>
        /// Both radios route here; one toggle raises CheckedChanged on each of them, and running
        /// SelectAuthentication twice gives the same result.
        /// </summary>
        private void radioButtonWIN_CheckedChanged(object sender, EventArgs e)
        {
            SelectAuthentication();
        }

        /// <summary>
        /// Builds the string from the dialog's own fields rather than from
        /// SQLConnection.Connection. With "(local)", "master" and "WIN" it gives Data
        /// Source=(local);Initial Catalog=master;Integrated Security=True;Persist Security
        /// Info=False.
        /// </summary>
        protected string GetConnectionString(string dataBase)
        {
            string connectionString = string.Empty;

            // Get required information
            string sqlserver = m_SQLserver;
            string database = dataBase;
            string auth = m_Authentication;
            string user = this.txtUser.Text;
            string pass = this.txtPass.Text;

            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            builder.DataSource = sqlserver ?? string.Empty;
            builder.InitialCatalog = database ?? string.Empty;

            // Any value other than "win", in any case, uses SQL sign-in with the typed user and
            // password; null values become empty strings.
            if (auth.ToLower() == "win")
            {
                builder.IntegratedSecurity = true;
                builder.PersistSecurityInfo = false;
            }
            else
            {
                builder.UserID = user ?? string.Empty;
                builder.Password = pass ?? string.Empty;
            }
            connectionString = builder.ConnectionString;
            return connectionString;
        }

        /// <summary>
        /// Tests only the server and the credentials, because it always connects to master and
        /// never to the database that was chosen.
        /// </summary>
        private void btnTestConnection_Click(object sender, EventArgs e)
        {
            string message = "";
            SqlConnection connection = null;
            bool success = false;

            try
            {
                connection = new SqlConnection(this.GetConnectionString("master"));
                connection.Open();
                success = true;
                message = string.Format("{0}", cydeNex.Language.GetString("STR_Connection_Sucess"));                
            }
            catch (Exception ex)
            {
                success = false;
                message = string.Format("{0}\n{1}", cydeNex.Language.GetString("STR_Connection_Fail"), ex.Message);
                
            }
            finally
            {
                if (connection != null)
                    connection.Close();
                // Runs in finally, so exactly one message box appears whether Open succeeded or
                // threw.
                MessageBox.Show(message);
            }
        }

        private SqlConnection m_Connection = null;

        private void radioButtonSQL_CheckedChanged(object sender, EventArgs e)
        {
            SelectAuthentication();
        }

        public Control Control
        {
            get { return this; }
        }

        private IWorkspaceDialog m_WorkspaceDialog = null;
        /// <summary>
        /// Unhooks the closing handler from the previous dialog before hooking the new one, so the
        /// handler never runs twice and an old dialog cannot still trigger a save.
        /// </summary>
        public IWorkspaceDialog WorkspaceDialog
        {
            get
            {
                return m_WorkspaceDialog;
            }
            set
            {
                // Remove event handler from existing workspace dialog.
                if (m_WorkspaceDialog != null)
                    m_WorkspaceDialog.WorkspaceDialogClosing -= m_WorkspaceDialog_WorkspaceDialogClosing;

                m_WorkspaceDialog = value;

                // Add event handler to new workspace dialog.
                if (m_WorkspaceDialog != null)
                    m_WorkspaceDialog.WorkspaceDialogClosing += m_WorkspaceDialog_WorkspaceDialogClosing;
            }
        }

        void m_WorkspaceDialog_WorkspaceDialogClosing(object sender, WorkspaceDialogEventArgs e)
        {
            // A cancelled close or any button other than Ok leaves the stored configuration
            // unchanged.
            if (e.Cancel || e.Button != WorkspaceDialogButtons.OK)
                return;

            SQLConnection.Connection.Database = this.cmbDataBases.Text;
            SQLConnection.Connection.SQLAuthorization = this.m_Authentication;
            SQLConnection.Connection.SQLServer = this.m_SQLserver;
            SQLConnection.Connection.SQLUserName = this.txtUser.Text;
            SQLConnection.Connection.SQLPassword = this.txtPass.Text;

            SQLConnection.Connection.SaveConfig();

        }

        /// <summary>
        /// A fixed size that matches the 441-pixel width of the designed layout.
        /// </summary>
        public Size DialogSize
        {
            get { return new Size(441, 240); }
        }

        /// <summary>
        /// Validating runs when the text box loses focus, so CreateConnectionString sees the typed
        /// user name before the server list is used.
        /// </summary>
        private void txtUser_Validating(object sender, CancelEventArgs e)
        {
            SQLConnection.Connection.SQLUserName = this.txtUser.Text;
        }

        private void txtPass_Validating(object sender, CancelEventArgs e)
        {
            SQLConnection.Connection.SQLPassword = this.txtPass.Text;
        }

    }
}
