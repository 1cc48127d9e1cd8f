/*
 * Reads the configured SQL Server database's tables into external data groups and merges them into
 * the open portal's data model. Synchronize drives the whole run: it puts a progress control in
 * the status bar, opens the connection through Connect using the shared
 * SQLConnection.Connection settings, then calls GetDataGroups. GetDataGroups lists the tables,
 * builds one group per table with columns typed by SQLTypeToDGType, and flags primary-key columns.
 * A finished group is added to the portal only when no group of that name exists there, yet every
 * group is kept in DataGroups. pDialog is created by Synchronize and used by GetDataGroups, so
 * GetDataGroups must run only inside it.
 */
using System;
using System.Collections.Generic;
using PortalBuilder.Model;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using PortalBuilder.Base;
using PortalBuilder.IDE;
using PortalBuilder.IDEServices;

using System.Xml;


namespace obleRix.SQLExternalDataGroupProvider {
    public class SQLDGProvider : IExternalDataGroupProvider {

        #region m_variables


        /// <summary>
        /// Groups from the most recent Synchronize, cleared and refilled on each run and exposed
        /// through DataGroups.
        /// </summary>
        private IDataGroupCollection m_DataGroups = null;
        /// <summary>
        /// Opened by Connect on each Synchronize, replacing any earlier connection; it stays null
        /// when the settings hold no keys.
        /// </summary>
        private SqlConnection m_Connection = null;
        #endregion

        /// <summary>
        /// Progress control shown in the status bar during Synchronize; its bar is driven first by
        /// table reading, then again by merging.
        /// </summary>
        ucProgressDialog pDialog = null;
        #region Constructor


        public SQLDGProvider() {
            m_DataGroups = new DataGroupCollection();

        }

        ~SQLDGProvider() {

        }

        #endregion


        /// <summary>
        /// Reloads the settings from the XML file first, so when the file exists its values replace
        /// whatever is held in memory before the connection is built.
        /// </summary>
        private void Connect() { 

            SQLConnection.Connection.ReadConfig();
            if (SQLConnection.Connection.Keys.Count > 0) {
                string strConnection = SQLConnection.Connection.CreateConnectionString();
                m_Connection = new SqlConnection(strConnection);
                m_Connection.Open();
            }
            
        }


        /// <summary>
        /// Builds one external group per table returned by SQLQuery.GetTableNames; a null list
        /// yields an empty collection. Each group gets a fresh GUID as UMID, so repeated runs never
        /// reuse ids.
        /// </summary>
        private IDataGroupCollection GetDataGroups() {

            IStatusbarService sService = oXIDEServices.Services.GetService(typeof(IStatusbarService)) as IStatusbarService;
            sService.SetMessage("Reading tables...");
            IDataGroupCollection groups = new DataGroupCollection();

            List<string> tablenames = SQLQuery.GetTableNames(m_Connection,SQLConnection.Connection.Database);

            if (tablenames != null) {

                pDialog.ProgressBar.Value = 0;
                pDialog.ProgressBar.Maximum = tablenames.Count; 
                foreach (var tablename in tablenames) {

                    sService.SetMessage("Reading: " + tablename);
                    DataGroup group = new DataGroup();
                    // Names take the form Database..Table, for example master..Customers;
                    // Synchronize matches existing portal groups by exactly this name.
                    group.Name = SQLConnection.Connection.Database +".." +tablename;
                    group.IsExternal = true;
                    group.UMID = Guid.NewGuid().ToString();
                    List<CColumn> cols = SQLQuery.GetTableColumns(m_Connection, SQLConnection.Connection.Database,tablename);
                    foreach (var col in cols) {
                        DGColumn column = new DGColumn();
                        column.Name = col.COLUMN_NAME;
                        column.DataType =SQLTypeToDGType(col.DATA_TYPE);
                        group.DGColumns.Add(column);
                    }
                    // Primary-key columns are looked up by name among the columns just added, so
                    // this step must follow the column loop.
                    CPK pks =  SQLQuery.GetTablePK(m_Connection, null, tablename);
                    if (pks != null) {
                        foreach (string col in pks.Column_Names) {
                            IDGColumn dgColum = group.DGColumns[col];
                            dgColum.IsPrimaryKey = true;

                        }
                    }
                    pDialog.ProgressBar.PerformStep();
                    groups.Add(group);

                }

              
            }
            
            
            return groups;

        }

        /// <summary>
        /// Maps a SQL type name to a data group type. Enum.Parse ignores case, so "nvarchar" parses
        /// to NVarChar and gives String, and "bigint" gives Int32. Names with no SqlDbType member,
        /// such as "geography", throw and fall into the catch, giving String. Members that no case
        /// lists, such as Binary, reach default and also give String.
        /// </summary>
        private string SQLTypeToDGType(string sqlType) {
            if (sqlType == "numeric") sqlType = "Decimal";

            string result = "";
            try {
                switch ((SqlDbType)(Enum.Parse(typeof(SqlDbType), sqlType, true))) {
                    case SqlDbType.Char:
                    case SqlDbType.NChar:
                    case SqlDbType.NText:
                    case SqlDbType.NVarChar:
                    case SqlDbType.UniqueIdentifier:
                    case SqlDbType.Timestamp:
                    case SqlDbType.Text:
                    case SqlDbType.VarChar:
                    case SqlDbType.Xml:
                        result = "String";
                        break;
                    case SqlDbType.BigInt :
                    case SqlDbType.Int :
                    case SqlDbType.SmallInt:
                    case SqlDbType.TinyInt:
                        result = "Int32";
                        break;
                    case SqlDbType.Decimal:
                    case SqlDbType.Float:
                    case SqlDbType.Money:
                    case SqlDbType.Real:
                    case SqlDbType.SmallMoney:
                        result = "Float";
                        break;
                    case SqlDbType.Bit:
                        result = "Boolean";
                        break;
                    case SqlDbType.DateTime :
                    case SqlDbType.SmallDateTime:
                    case SqlDbType.Date:
                    case SqlDbType.Time:
                    case SqlDbType.DateTime2:
                    case SqlDbType.DateTimeOffset:
                        result = "DateTime";
                        break;
                    default:
                        result = "String";
                        break;


                }
            }
            catch {
                result = "String";  
            }
            return result;

        
        }

        #region IExternalDataGroupProvider Members

        /// <summary>
        /// Fixed name; setting it always throws.
        /// </summary>
        public string Name {
            get {
                return "SQLDatagroupProvider";
            }
            set {
                throw new Exception("The method or operation is not implemented.");
            }
        }

        public IDataGroupCollection DataGroups {
            get { return m_DataGroups; }
        }

        /// <summary>
        /// Returns true only when the server dialog is closed with OK.
        /// </summary>
        public bool ShowConfig() {
            IWorkspaceDialog dlg = oXWorkSpace.WorkSpace.CreateDialog(new FindSQLServers());
            if (dlg.ShowWorkspaceDialog() == DialogResult.OK)
                return true;

            return false;
            
        }

        public string ProviderType {
            get { return "SQLDatagroupProvider"; }
        }

        #endregion


        /// <summary>
        /// Runs the full read and merge; the finally block resets the message and removes the
        /// status control whether or not a step throws.
        /// </summary>
        public void Synchronize() {
            IStatusbarService sService = oXIDEServices.Services.GetService(typeof(IStatusbarService)) as IStatusbarService;
            int pID = -1;
            try {
                pDialog = new ucProgressDialog();
                pID = sService.AddStatusControl(pDialog, pDialog.Width, false);
                // Lets the form paint the newly added progress control before the blocking
                // database work starts.
                Application.DoEvents();


                if (m_Connection != null) {
                    m_Connection.Close();
                    m_Connection = null;
                }
                Connect();
                // Cleared before reading, so if reading throws, DataGroups is left empty.
                m_DataGroups.Clear();

                

                IDataGroupCollection groups = GetDataGroups();
                int anzahl = groups.Count;
                int i = 1;
                // The bar is reset because GetDataGroups already ran it to its maximum while
                // reading tables.
                pDialog.ProgressBar.Value = 0;
                pDialog.ProgressBar.Maximum = groups.Count; 
                foreach (IDataGroup group in groups) {
                    sService.SetMessage(string.Format("{0} {1}/{2}",group.Name,i,anzahl));
                    IDataGroup existRootDG = oXPortalManager.Manager.Portal.DataModel.DataGroups[group.Name];
                    // An existing portal group with the same name is left as it is, while the new
                    // group is still recorded in DataGroups.
                    if (existRootDG == null) {

                        oXPortalManager.Manager.Portal.DataModel.DataGroups.Add(group);
                    }
                    m_DataGroups.Add(group);
                    i++;
                    pDialog.ProgressBar.PerformStep();

                }

                // Raised once, after all groups are merged, rather than once per group.
                oXPortalManager.Manager.FireExternalTablesChanged();


            }
            catch (Exception oEx) {
                throw oEx;

            }
            finally {
                sService.SetMessage("Ready.");
                sService.RemoveControl(pID);
            }
        }
    }
}
