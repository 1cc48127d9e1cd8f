/*
 * Sets up the SQL Server back end for the portal's database providers. The constructor registers
 * the concrete providers, and InitializeProvider opens a single SqlConnection. It hands that
 * connection and its string to the base manager under the keys Connection and
 * KEY_ConnectionString. Settings come from the config passed in or, when that is null, from
 * Database.xml beside the executable. A full connection string in the config wins; otherwise one
 * is assembled from server, database, work year and authentication entries.
 */
using System;
using System.Diagnostics;
using System.Data.SqlClient;
using PortalBuilder.Base;
using System.Xml;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace PortalBuilder.SQLDatabaseProviders
{
    [DBProviderManagerAtrribute("SQLDBProvider", typeof(FindSQLServers), "STR_SQLDBProvider", "", "")]
    public class SQLDBProviderManager : AbstractDBProviderManager
    {
        #region Variables declaration

        /// <summary>
        /// These key names are shared by CreateConnectionString and InicializeSQL. Each value
        /// equals its identifier, so a config built elsewhere can use the literal strings.
        /// </summary>
        public const string KEY_SQLServer = "KEY_SQLServer";
        public const string KEY_SQLDatabase = "KEY_SQLDatabase";
        public const string KEY_SQLAuthorization = "KEY_SQLAuthorization";
        public const string KEY_SQLUserName = "KEY_SQLUserName";
        public const string KEY_SQLPassword = "KEY_SQLPassword";
        
        #endregion

        #region Constructor

        /// <summary>
        /// Providers are added before any connection exists; the connection is passed on later
        /// through base.InitializeProvider.
        /// </summary>
        public SQLDBProviderManager()
        {
            m_Connection = null;
            m_ConnectionString = "";

            m_Name = "SQLDBProvider";
            m_Description = "SQLDBProvider";
            AddProvider(new SQLDBReaderProvider());
            AddProvider(new CDBAccountProvider());
            AddProvider(new CDBDataModelProvider());
            AddProvider(new CDBOrganizationProvider());
            AddProvider(new CDBOrganizationUnitProvider());
            AddProvider(new CDBPermissionProvider());
            AddProvider(new CDBRoleProvider());
            AddProvider(new CDBTokenProvider());
            AddProvider(new CDBArhivskiBroj());
            AddProvider(new CDBPersonProvider());
        }
        #endregion

        #region AbstractDBProviderManager implementation

        public override void InitializeProvider(ConfigCollection config)
        {
            if (config == null)
                config = InicializeSQL();

            try
            {
                string connectionString = (string)config["KEY_ConnectionString"];

                //ako se dobavio connection string u konfiguracionom objektu, koristi se, 
                //u suprotnom, nabavice se kreirati na osnovu propratnih podataka u konfiguracionom objektu
                if (String.IsNullOrEmpty(connectionString))
                {
                    m_ConnectionString = CreateConnectionString(config, "");
                }
                else
                {
                    m_ConnectionString = connectionString;
                }

                                
                m_Connection = new SqlConnection(m_ConnectionString);
                // The connection is opened here once. A bad server or login throws at this point
                // and is handled by the catch below.
                m_Connection.Open();

                // The base manager receives a fresh config holding only the open connection and
                // its string, without the server, user or password entries.
                ConfigCollection dbreaderConf = new ConfigCollection();
                dbreaderConf.Add("Connection", m_Connection);
                dbreaderConf.Add("KEY_ConnectionString", m_ConnectionString);
                base.InitializeProvider(dbreaderConf);

                m_IsInitialized = true;
            }
            catch (Exception ex)
            {
                // Logs to the Windows event log with the password masked, closes any half-opened
                // connection and rethrows. m_IsInitialized is not set on this path.
                EventLog.WriteEntry("SQLDBProviderManager", string.Format("Connection: {0}", HidePassword(m_ConnectionString)), EventLogEntryType.Error);
                EventLog.WriteEntry("SQLDBProviderManager", string.Format("Exception: {0}", ex.Message), EventLogEntryType.Error);
                EventLog.WriteEntry("SQLDBProviderManager", string.Format("User: {0} ", Environment.UserName), EventLogEntryType.Error);

                if (m_Connection != null)
                    m_Connection.Close();

                throw ex;
            }
        }


        #endregion

        #region Properties

        protected virtual SqlConnection Connection
        {
            get
            {
                return m_Connection;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Builds a connection string from separate settings. A non-empty newDatabase replaces the
        /// configured name, and the work year is always appended. Example: server "srv", database
        /// "Acct", WorkYear "07" and no authorization give "data source=srv;Integrated
        /// Security=SSPI;persist security info=False;Initial Catalog=Acct07".
        /// </summary>
        internal static string CreateConnectionString(ConfigCollection config, string newDatabase)
        {
            string server = (string)config[KEY_SQLServer];
            string database = (string)config[KEY_SQLDatabase];
            string authorization = (string)config[KEY_SQLAuthorization];
            string username = (string)config[KEY_SQLUserName];
            string password = (string)config[KEY_SQLPassword];
            string year = (string)config["WorkYear"];

            if (!string.IsNullOrEmpty(newDatabase))
                database = newDatabase;

            database = database + year;    

            string connectionString = string.Empty;

            // Null, empty or any casing of "win" selects Windows authentication; every other
            // value, such as "sql", selects the User ID/Password form.
            if (authorization == null || authorization == string.Empty || authorization.ToLower() == "win")
                authorization = "win";

            if (authorization == "win")
            {
                connectionString = string.Format("data source={0};Integrated Security=SSPI;persist security info=False;Initial Catalog={1}", server, database );
            }
            else
            {
                const string format = "Data Source={0};Initial Catalog={1};User ID={2};Password={3}";

                connectionString = string.Format(format, server, database, username, password);
            }

            return connectionString;
        }

        /// <summary>
        /// Masks the value of every password or pwd key, in any casing, keeping the key as written:
        /// "User ID=u;Password=abc" becomes "User ID=u;Password=*****".
        /// </summary>
        private static string HidePassword(string connectionString)
        {
            if (string.IsNullOrEmpty(connectionString))
                return connectionString;

            return Regex.Replace(connectionString, @"(?i)(password|pwd)\s*=[^;]*", "$1=*****");
        }

        /// <summary>
        /// Reads Database.xml from the application's startup folder. Only top-level nodes named
        /// Connection are scanned, so Connection must be the root element. Its child elements are
        /// matched by exact name, including the spelling Authentisation.
        /// </summary>
        private ConfigCollection InicializeSQL()
        {
            string server=string.Empty;
            string database=string.Empty;
            string year=string.Empty;
            string password=string.Empty;
            string userID=string.Empty;
            string authorization=string.Empty;
  
            try
            {
               
                string databasePath = Application.StartupPath + "\\" + "Database.xml";
                
                XmlDocument XMLDoc = new XmlDocument();
                XMLDoc.Load(databasePath);
                
                foreach (XmlNode main in XMLDoc.ChildNodes)
                {
                    if (main.Name == "Connection")
                    {
                        foreach (XmlNode child in main.ChildNodes)
                        {
                            // Skips empty elements such as <Server/>, whose FirstChild is null, so
                            // that setting stays an empty string.
                            if(child.FirstChild != null)
                            switch (child.Name)
                            {
                                case "Server":
                                    server = child.FirstChild.InnerText.Trim();
                                    break;

                                case "Database":
                                    database = child.FirstChild.InnerText.Trim();
                                    break;

                                case "WorkYear":
                                    year = child.FirstChild.InnerText.Trim();
                                    break;

                                case "Password":
                                    password = child.FirstChild.InnerText.Trim();
                                    break;

                                case "UserID":
                                    userID = child.FirstChild.InnerText.Trim();
                                    break;

                                case "Authentisation":
                                    authorization = child.FirstChild.InnerText.Trim();
                                    break;

                                default:
                                    break;
                            }
                        }
                    }
                }
            }            
            catch (Exception ex)
            {
                {
                    // A missing or malformed file is not recovered from. InitializeProvider calls
                    // this before its own try block, so nothing is written to the event log.
                    throw ex;
                }
            }

            // Empty strings stand for absent elements, so an empty authorization makes
            // CreateConnectionString fall back to Windows authentication.
            ConfigCollection config = new ConfigCollection();
            config.Add(KEY_SQLServer, server);
            config.Add(KEY_SQLDatabase, database);
            config.Add(KEY_SQLAuthorization, authorization);
            config.Add(KEY_SQLUserName, userID);
            config.Add(KEY_SQLPassword, password);
            config.Add("WorkYear", year);

            return config;
        }

        #endregion

        #region Private vars

        /// <summary>
        /// Opened in InitializeProvider and closed there only when initialization fails.
        /// </summary>
        private SqlConnection m_Connection;
        private string m_ConnectionString;

        #endregion
    }
}
