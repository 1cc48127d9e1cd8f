/*
 * Holds the SQL Server connection settings as five keyed entries of a ConfigCollection, with typed
 * properties over them, and turns them into an ADO.NET connection string. One shared instance
 * comes from the static Connection property. ReadConfig fills the entries from
 * SQLDataGroupProvider.xml in the portal's SQLDGProvider folder, and SaveConfig writes them back
 * under the same element names, so the two must stay in step. Until a file exists, the
 * constructor's defaults apply: server (local), database master and Windows authentication.
 */
using System;
using System.Text;
using PortalBuilder.Base;
using PortalBuilder.IDE;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Xml;
using System.IO;


namespace obleRix.SQLExternalDataGroupProvider {
    public class SQLConnection : ConfigCollection {
        #region Member

        /// <summary>
        /// Keys of the collection entries; the XML file uses different element names, which
        /// ReadConfig and SaveConfig map to these keys.
        /// </summary>
        public const string KEY_SQLServer = "KEY_SQLServer";
        public const string KEY_SQLDatabase = "KEY_SQLDatabase";
	    public const string KEY_SQLAuthorization    = "KEY_SQLAuthorization";
        public const string KEY_SQLUserName = "KEY_SQLUserName";
        public const string KEY_SQLPassword = "KEY_SQLPassword";
        private static SQLConnection m_Connection = null;
        /// <summary>
        /// Folder under the portal directory that holds the settings file; both ReadConfig and
        /// SaveConfig create it when it is absent.
        /// </summary>
        public const string STR_CONFIG_FOLDER = "SQLDGProvider";
        #endregion

        #region Constructor

        /// <summary>
        /// Seeds all five keys with defaults, so the properties and CreateConnectionString have a
        /// value to read before any file is loaded.
        /// </summary>
        public SQLConnection() {
            this.Add(KEY_SQLServer, @"(local)");
            this.Add(KEY_SQLDatabase, @"master");
            this.Add(KEY_SQLAuthorization, "WIN");
            this.Add(KEY_SQLUserName, "");
            this.Add(KEY_SQLPassword, "");

        } 
        ~SQLConnection() { }

        #endregion

        #region Properties
        public string SQLServer {
            get {
                return this[KEY_SQLServer] as String;
            }
            set {
                this[KEY_SQLServer] = value;
            }

        }

        public string SQLAuthorization {
            get {
                return (string)this[KEY_SQLAuthorization];

            }
            set {
                this[KEY_SQLAuthorization] = value;
            }
        }


        public string Database {
            get {
                return this[KEY_SQLDatabase] as String;
            }
            set {
                this[KEY_SQLDatabase] = value;
            }
        }

        public string SQLUserName {
            get {
                return this[KEY_SQLUserName] as String;
            }
            set {
                this[KEY_SQLUserName] = value;
            }
        }

        public string SQLPassword {
            get {
                return this[KEY_SQLPassword] as String;
            }
            set {
                this[KEY_SQLPassword] = value;
            }
        }
        #endregion

        #region Functions

        public string CreateConnectionString() {
            return CreateConnectionString(Database);

        }

        /// <summary>
        /// Builds a connection string from the stored settings, and a non-empty newdatabase
        /// replaces the stored database. With the defaults and newdatabase "tempdb", it returns
        /// data source=(local);Integrated Security=SSPI;persist security info=False;Initial
        /// Catalog=tempdb.
        /// </summary>
        public string CreateConnectionString(string newdatabase) {
            SQLConnection connection = this;
            string strServer = (string)connection[KEY_SQLServer];
            string strDatabase = (string)connection[KEY_SQLDatabase];
            string strAuth = (string)connection[KEY_SQLAuthorization];
            string strSQLUser = (string)connection[KEY_SQLUserName];
            string strSQLPass = (string)connection[KEY_SQLPassword];

            if(!string.IsNullOrEmpty(newdatabase))
                strDatabase = newdatabase;

            string connString = string.Empty;

            // Normalizes the mode: any casing of "win", or an empty value, becomes "win"; anything
            // else, such as "SQL", is kept and selects user and password login below.
            if(!(strAuth.ToLower() != "win" && strAuth != null && strAuth != string.Empty))
                strAuth = "win";

            if (strAuth == "win") {
                connString = "data source=" + strServer + ";Integrated Security=SSPI;persist security info=False;Initial Catalog=" + strDatabase;
            } else {
                // Values are concatenated as they are, so the user name and password appear in the
                // returned string.
                connString = @"Data Source=" + strServer + ";Initial Catalog=" + strDatabase + ";User ID=" + strSQLUser + ";Password=" + strSQLPass;
            }

            // return the new connection string
            return connString;
        }

        /// <summary>
        /// Loads the settings from the XML file; if the file is missing, it returns before touching
        /// any entry and the current values stay.
        /// </summary>
        public void ReadConfig() {
            SQLConnection connection = this;

            string strServer = string.Empty;
            string strDatabase = string.Empty;
            string strAuth = string.Empty;
            string strSQLUser = string.Empty;
            string strSQLPass = string.Empty;
            try {
                string strFolder =oXPortalManager.Manager.PortalDirectory + STR_CONFIG_FOLDER + @"\";
                if(!Directory.Exists(strFolder))
                    Directory.CreateDirectory(strFolder);

                string strFile = strFolder + "SQLDataGroupProvider.xml";
                if (!File.Exists(strFile))
                    return;

                XmlDocument oXmlCol = new XmlDocument();
                // With no resolver, Load does not fetch external DTDs or entities that the file
                // refers to.
                oXmlCol.XmlResolver = null;
                oXmlCol.Load(strFile);
                // Only a top-level element named Connection is read; the XML declaration and any
                // other nodes are passed over.
                foreach (XmlNode oNode in oXmlCol.ChildNodes) {

                    if (oNode.Name == "Connection") {
                        foreach (XmlNode oChild in oNode.ChildNodes) {
                            // Elements with no content are skipped, so their value stays an empty
                            // string.
                            if (oChild.FirstChild != null) {
                                switch (oChild.Name) {
                                    case "Server":
                                        strServer = oChild.FirstChild.InnerText.Trim();
                                        break;
                                    case "Database":
                                        strDatabase = oChild.FirstChild.InnerText.Trim();
                                        break;
                                    case "Password":
                                        strSQLPass = oChild.FirstChild.InnerText.Trim();
                                        break;
                                    case "UserID":
                                        strSQLUser = oChild.FirstChild.InnerText.Trim();
                                        break;
                                    // The spelling Authentisation matches what SaveConfig writes;
                                    // changing one without the other loses the setting.
                                    case "Authentisation":
                                        strAuth = oChild.FirstChild.InnerText.Trim();
                                        break;
                                }
                                
                            
                            }
                        }

                    }


                }

            } catch (Exception oEx) {
                throw oEx;

            }
            // All five entries are overwritten, so an element missing from the file sets its entry
            // to an empty string; for example, a file with no Server element leaves an empty
            // server.
            connection.SQLAuthorization = strAuth;
            connection.SQLPassword = strSQLPass;
            connection.SQLUserName = strSQLUser;
            connection.Database = strDatabase;
            connection.SQLServer = strServer;
        }

        /// <summary>
        /// Writes the five settings, replacing any earlier file, as a Connection element whose
        /// child names ReadConfig reads back.
        /// </summary>
        public void SaveConfig() {
            try {
                SQLConnection connection = this;
                string strFolder = oXPortalManager.Manager.PortalDirectory + STR_CONFIG_FOLDER + @"\";
                if (!Directory.Exists(strFolder))
                    Directory.CreateDirectory(strFolder);

                string strFile = strFolder + "SQLDataGroupProvider.xml";


                XmlTextWriter writer = new XmlTextWriter(strFile, Encoding.UTF8);

                writer.Formatting = Formatting.Indented;

                writer.WriteStartDocument();
                writer.WriteStartElement("Connection");

                // write collection
                writer.WriteElementString("Server", connection.SQLServer);
                writer.WriteElementString("Database", connection.Database);
                writer.WriteElementString("UserID", connection.SQLUserName);
                writer.WriteElementString("Password", connection.SQLPassword);
                writer.WriteElementString("Authentisation", connection.SQLAuthorization);


                writer.WriteEndElement();
                writer.Flush();
                writer.Close();

            } catch (Exception oEx) {
                throw oEx;
            }


        }
        #endregion

        #region Statics

        /// <summary>
        /// Created on first access and then shared, so every caller reads and changes the same
        /// settings.
        /// </summary>
        public static SQLConnection Connection {
            get {
                if (m_Connection == null) {
                    m_Connection = new SQLConnection();
                }
                return m_Connection;  
            }
        }


        #endregion
    }
}
