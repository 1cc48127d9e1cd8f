/*
 * Backs up and restores the user tables of a SQL Server database through SQL-DMO.
 * ConnectWithDatabase must run first: it sets the shared server and database objects and the
 * initialized flag that the export, restore, create and drop methods check. Export writes a
 * drop-and-create script for each non-system table into an XML file in the folder held in
 * m_BackupDir, and hands each table to ExportTable. Restore reads those scripts back, runs them
 * and retries the ones that fail, then bulk-imports a "<table>.dat" file into each table whose
 * script ran. Both can run on a new thread, and they report a message and a percentage through
 * BackupProgress and RestoreProgress.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Threading;
using SQLDMO;
using System.Diagnostics;

namespace PortalBuilder.Backup.Engine
{
    //*******************************************************************
    public enum SqlAuthenticationType
    {
        /// <summary>
        /// Makes ConnectWithDatabase set LoginSecure before connecting, so the login comes from the
        /// current Windows account.
        /// </summary>
        WindowsAuthentication,
        /// <summary>
        /// Leaves LoginSecure untouched, so Connect relies on the Username and Password passed in.
        /// </summary>
        SqlAuthentication
    }

    /// <summary>
    /// Signature shared by both progress events; the source is the CSqlBackup instance that raised
    /// them.
    /// </summary>
    public delegate void SqlBackupProgressEventHandler(object source, SqlBackupProgressEventArgs args);

    public partial class CSqlBackup
    {
        #region Events
        /// <summary>
        /// Raised by the export routine, which runs on a separate thread when ExportData is called
        /// with Async true, so handlers may run off the caller's thread.
        /// </summary>
        public event SqlBackupProgressEventHandler BackupProgress;
        public event SqlBackupProgressEventHandler RestoreProgress;
        #endregion

        #region Private members

        //==========================================================
        private SQLServer2 m_SqlServer2 = null;
        /// <summary>
        /// Database that export and restore work on; set by ConnectWithDatabase and
        /// CreateNewDatabase, and cleared by DropDatabase and Close.
        /// </summary>
        private Database2 m_Database2 = null;
        /// <summary>
        /// One bulk-copy object shared by export and restore; Close sets it to null, so the
        /// instance cannot restore data after Close.
        /// </summary>
        private BulkCopy2 m_BulkCopy2 = new BulkCopy2Class();
        private bool m_Initialized = false;
        /// <summary>
        /// Set by ExportData or RestoreData before the worker starts; the worker copies it into a
        /// local at its start.
        /// </summary>
        private string m_BackupDir = string.Empty;
        #endregion

        #region Constructor
        public CSqlBackup()
        {
            // Keeps identity column values, reuses the server connection rather than opening a new
            // one, and uses the ANSI code page for character data.
            m_BulkCopy2.IncludeIdentityValues = true;
            m_BulkCopy2.UseExistingConnection = true;
            m_BulkCopy2.SetCodePage(SQLDMO_BCP_CODEPAGE_TYPE.SQLDMOCodePage_ACP, null);
        }
        #endregion

        #region Public methods

        //*******************************************************************
        public void ConnectWithDatabase(
            string ServerName,
            string DatabaseName,
            SqlAuthenticationType AuthType,
            string Username,
            string Password)
        {
            //Connect to the given SQL Server instance.
            m_SqlServer2 = new SQLServer2Class();
            // Set before Connect so that bulk copy is available on this connection.
            m_SqlServer2.EnableBcp = true;

            switch (AuthType)
            {
                case SqlAuthenticationType.SqlAuthentication:
                    break;
                case SqlAuthenticationType.WindowsAuthentication:
                    m_SqlServer2.LoginSecure = true;
                    break;
            }

            // If Connect throws, m_Initialized stays false and every guarded method keeps refusing
            // to run.
            m_SqlServer2.Connect(ServerName, Username, Password);

            //Set the database object to the requested database.
            m_Database2 = m_SqlServer2.Databases.Item(DatabaseName, null) as Database2;

            // The flag is set even when the "as" cast above gives null, so a later export or
            // restore can still fail on m_Database2.
            m_Initialized = true;
        }

        //*******************************************************************
        public void CreateNewDatabase(string DatabaseName)
        {
            // Guard shared by the public operations; only ConnectWithDatabase sets the flag.
            if (!m_Initialized) throw new InvalidOperationException();

            //=== Create a new database====
            m_SqlServer2.ExecuteImmediate("CREATE DATABASE " + QuoteName(DatabaseName), SQLDMO_EXEC_TYPE.SQLDMOExec_Default, 0);
            // The Databases collection is refreshed so the new database can be found by name on
            // the next line.
            m_SqlServer2.Databases.Refresh(null);

            m_Database2 = m_SqlServer2.Databases.Item(DatabaseName, null) as Database2;
            //========================
        }

        //*******************************************************************
        public void DropDatabase(string DatabaseName)
        {
            if (!m_Initialized) throw new InvalidOperationException();

            // Cleared before the drop, so a later export or restore needs CreateNewDatabase or
            // ConnectWithDatabase to set it again; m_Initialized stays true.
            m_Database2 = null;

            //=== Drop database ===
            m_SqlServer2.ExecuteImmediate("DROP DATABASE " + QuoteName(DatabaseName), SQLDMO_EXEC_TYPE.SQLDMOExec_Default, 0);
            //=====================
        }

        //*******************************************************************
        public void ExportData(string BackupDir, bool Async)
        {
            // The folder is stored in a field because the thread entry point takes no arguments.
            if (!m_Initialized) throw new InvalidOperationException("Database object is not initialized!");

            m_BackupDir = BackupDir;

            // With Async true the export runs on a new foreground thread and this method returns
            // at once; an exception on that thread does not reach the caller, and completion is
            // seen only through BackupProgress.
            if (Async)
            {
                Thread thr = new Thread(new ThreadStart(ExportDataThread));
                thr.Name = "Export_Data_Thread";
                thr.Start();
            }
            else
            {
                ExportDataThread();
            }
        }

        //*******************************************************************
        public void RestoreData(string BackupDir, bool Async)
        {
            // Same guard and hand-off as ExportData, using the restore routine and
            // RestoreProgress.
            if (!m_Initialized) throw new InvalidOperationException("Database object is not initialized!");

            m_BackupDir = BackupDir;

            if (Async)
            {
                Thread thr = new Thread(new ThreadStart(RestoreDataThread));
                thr.Name = "Restore_Data_Thread";
                thr.Start();
            }
            else
            {
                RestoreDataThread();
            }
        }

        //*******************************************************************
        public void Close()
        {
            // When no connection was made, only the fields are cleared; m_Initialized is not
            // reset.
            if (m_SqlServer2 != null)
            {
                m_SqlServer2.DisConnect();
                m_SqlServer2.Close();
                m_SqlServer2 = null;
            }

            m_Database2 = null;
            m_BulkCopy2 = null;
        }


        #region Private methods

        //*******************************************************************
        private static string QuoteName(string Name)
        {
            // Brackets a name for the CREATE and DROP DATABASE statements by doubling each closing
            // bracket, so "a]b" becomes "[a]]b]" and null becomes "[]".
            return "[" + (Name ?? string.Empty).Replace("]", "]]") + "]";
        }

        //*******************************************************************
        private string GenerateScript(string ObjectName)
        {
            // Returns an empty string when no user table with that name exists; otherwise the DROP
            // script comes first, so running the result on restore replaces any existing table.
            if (!m_Initialized) throw new InvalidOperationException();
            string retval = string.Empty;

            // The object is looked up again for each Script call rather than kept in a variable.
            if (m_Database2.GetObjectByName(ObjectName, SQLDMO_OBJECT_TYPE.SQLDMOObj_UserTable, null) != null)
            {
                retval = m_Database2.GetObjectByName(ObjectName, SQLDMO_OBJECT_TYPE.SQLDMOObj_AllDatabaseObjects, null).Script(
                    SQLDMO_SCRIPT_TYPE.SQLDMOScript_Drops,
                    null,
                    SQLDMO_SCRIPT2_TYPE.SQLDMOScript2_Default
                    );
                retval += m_Database2.GetObjectByName(ObjectName, SQLDMO_OBJECT_TYPE.SQLDMOObj_AllDatabaseObjects, null).Script(
                    SQLDMO_SCRIPT_TYPE.SQLDMOScript_Default,
                    null,
                    SQLDMO_SCRIPT2_TYPE.SQLDMOScript2_Default
                    );
            }

            return retval;
        }


        //*******************************************************************
        private void ExportDataThread()
        {
            //Do Backup here
            string backupFolder = m_BackupDir;

            if (!Directory.Exists(backupFolder)) Directory.CreateDirectory(backupFolder);

            //=== Calculate steps ==
            int totalSteps = this.GetNonSystemTablesCount() * 2 + 3;
            // totalSteps counts two steps per table plus three more. With 4 tables it is 11: steps
            // 1 to 8 cover the tables, 9 is writing scripts and 10 is the next message at 90% by
            // integer division; the last message is forced to 100.
            int currStep = 0;
            //======================


            DataTable dt = new DataTable("SQlScripts");
            // Restore reads these column names, and the "table" value in ObjectType, back by name.
            dt.Columns.Add("ObjectName", typeof(string));
            dt.Columns.Add("ObjectType", typeof(string));
            dt.Columns.Add("ScriptSQL", typeof(string));


            int i;
            // SQL-DMO collections are 1-based, so the loop runs from 1 through Count inclusive.
            for (i = 1; i <= m_Database2.Tables.Count; i++)
            {
                // System tables are skipped here and in GetNonSystemTablesCount, so the step count
                // matches the tables handled.
                if (!m_Database2.Tables.Item(i, null).SystemObject)
                {
                    Table2 tbl = (Table2)m_Database2.Tables.Item(i, null);
                    string tableName = tbl.Name;
                    string backupScript = GenerateScript(tableName);
                    currStep++;
                    //=== Fire event ====
                    FireBackupProgress("Creating script for table " + tableName, (100 * currStep) / totalSteps);

                    dt.Rows.Add(new object[] { tableName, "table", backupScript });

                    currStep++;

                    FireBackupProgress("Exporting data for table " + tableName, (100 * currStep) / totalSteps);

                    ExportTable(tbl, backupFolder);
                }
            }

            currStep++;
            FireBackupProgress("Writing scripts.", (100 * currStep) / totalSteps);

            // FileMode.Create overwrites any earlier SQLScripts.xml in the same folder.
            Stream writer = new FileStream(backupFolder + "\\SQLScripts.xml", System.IO.FileMode.Create, System.IO.FileAccess.Write);
            dt.WriteXml(writer);
            writer.Close();
            writer.Dispose();
            writer = null;
            dt.Clear();
            dt.Dispose();
            dt = null;

            currStep++;
            FireBackupProgress("Compressing data.", (100 * currStep) / totalSteps);

            FireBackupProgress("Backup completed succesfully!", 100);

        }

        //*******************************************************************
        private void RestoreDataThread()
        {
            // Reported at 0% before any file is read.
            FireRestoreProgress("Decompressing backup file.", 0);

            //=== Scan restore directory ===
            string backupFolder = m_BackupDir;
            // ===============================

            //=== Execute sqlscripts ===
            DataSet ds = new DataSet();
            // ReadXml infers the schema from the file, so the one table written by export becomes
            // Tables[0]; when the file holds no script rows, no table is inferred and the check
            // below ends the restore early.
            ds.ReadXml(backupFolder + "\\SqlScripts.xml");

            if (ds.Tables.Count == 0)
            {
                FireRestoreProgress("There were no tables in the Sql Script to restore!", 100);
                return;
            }

            // Two steps per script row plus two. With 3 rows it is 8: steps 1 to 3 run scripts, 4
            // is the check below and 5 to 7 import data; the last message is forced to 100.
            int totalSteps = ds.Tables[0].Rows.Count * 2 + 2;
            int currStep = 0;

            DataTable dtTables = ds.Tables[0];
            // Every later loop goes through DefaultView, so only rows whose ObjectType is "table"
            // are run, imported or reported.
            dtTables.DefaultView.RowFilter = "ObjectType='table'";
            // Added after loading; the first loop gives every filtered row true or false, so the
            // later casts to bool never meet a DBNull.
            dtTables.Columns.Add("Status", typeof(bool));

            int i;
            for (i = 0; i < dtTables.DefaultView.Count; i++)
            {
                string scriptSql = dtTables.DefaultView[i]["ScriptSQL"].ToString();

                try
                {
                    currStep++;
                    FireRestoreProgress("Executing script for table " + dtTables.DefaultView[i]["ObjectName"].ToString(), (100 * currStep) / totalSteps);

                    // Create new table
                    m_Database2.ExecuteImmediate(scriptSql, SQLDMO_EXEC_TYPE.SQLDMOExec_Default, 0);
                    // Marks the script as run; a row left false is retried below and, if it never
                    // runs, is named in the final message.
                    dtTables.DefaultView[i]["Status"] = true;
                }
                catch (System.Exception e)
                {
                    Debug.WriteLine("Restore data failed! Error: " + e.Message);
                    dtTables.DefaultView[i]["Status"] = false;
                }
            }

            currStep++;
            FireRestoreProgress("Checking for non-executed scripts.", (100 * currStep) / totalSteps);
            // Check if all tables are executed (because of the contstraints)
            int j;
            // Up to ten full passes over the failed scripts. A script that failed because it
            // depends on a table created later in the list can succeed once that table exists; any
            // still failing after ten passes stay false.
            for (j = 0; j < 10; j++)
            {
                for (i = 0; i < dtTables.DefaultView.Count; i++)
                {
                    if (!(bool)dtTables.DefaultView[i]["Status"])
                    {
                        string scriptSql = dtTables.DefaultView[i]["ScriptSQL"].ToString();

                        try
                        {
                            // Create new table
                            m_Database2.ExecuteImmediate(scriptSql, SQLDMO_EXEC_TYPE.SQLDMOExec_Default, 0);
                            dtTables.DefaultView[i]["Status"] = true;
                        }
                        catch (System.Exception e)
                        {
                            Debug.WriteLine("Restore data failed! Error: " + e.Message);
                            dtTables.DefaultView[i]["Status"] = false;
                        }
                    }
                }
            }

            //====================

            //=== Restore data ===
            m_BulkCopy2.DataFileType = SQLDMO_DATAFILE_TYPE.SQLDMODataFile_NativeFormat;
            // Restates the constructor settings and adds native file format and
            // ServerBCPKeepIdentity, so imported rows keep their original identity values.
            m_BulkCopy2.UseExistingConnection = true;
            m_BulkCopy2.ServerBCPKeepIdentity = true;
            m_BulkCopy2.IncludeIdentityValues = true;


            for (i = 0; i < dtTables.DefaultView.Count; i++)
            {
                // The data file name is the table name plus ".dat" in the backup folder.
                string dataFile = backupFolder + "\\" + dtTables.DefaultView[i]["ObjectName"].ToString() + ".dat";

                // A table with no data file is skipped but keeps Status true, so it is not listed
                // as unrestored at the end.
                if (File.Exists(dataFile))
                {
                    if ((bool)dtTables.DefaultView[i]["Status"])
                    {
                        m_BulkCopy2.DataFilePath = dataFile;
                        // Refreshed so that tables just created by the scripts appear in the
                        // collection before the lookup.
                        m_Database2.Tables.Refresh(null);
                        Table2 tbl = GetTableByName((string)dtTables.DefaultView[i]["ObjectName"]);
                        // If the table is not found, the import is skipped without a progress step
                        // or a change to Status.
                        if (tbl != null)
                        {

                            currStep++;

                            FireRestoreProgress("Restoring data for table " + tbl.Name, (100 * currStep) / totalSteps);

                            tbl.ImportData(m_BulkCopy2);

                        }
                    }
                }
            }

            // ================================

            // Sjekk om alle tabeller er restored:
            List<string> notRestoredTables = GetNonExecutedTables(dtTables);
            // Names of tables whose script never ran are joined with ", ", so two failures read
            // "A, B"; the message still reports 100%.
            if (notRestoredTables.Count > 0)
            {
                string restoreTabels = "";
                for (i = 0; i < notRestoredTables.Count; i++)
                {
                    if (i == notRestoredTables.Count - 1)
                        restoreTabels += notRestoredTables[i];
                    else
                        restoreTabels += notRestoredTables[i] + ", ";
                }
                FireRestoreProgress("Restore completed but the following tables weren't restored:\n" + restoreTabels, 100);
            }
            else
                FireRestoreProgress("Restore completed sucessfully!", 100);

        }

        /// <summary>
        /// Does nothing when no handler is attached.
        /// </summary>
        private void FireBackupProgress(string Message, int Progress)
        {
            if (this.BackupProgress != null)
                this.BackupProgress(this, new SqlBackupProgressEventArgs(Message, Progress));
        }

        private void FireRestoreProgress(string Message, int Progress)
        {
            if (this.RestoreProgress != null)
                this.RestoreProgress(this, new SqlBackupProgressEventArgs(Message, Progress));
        }

        private int GetNonSystemTablesCount()
        {
            int retval = 0;
            int i;
            for (i = 1; i <= m_Database2.Tables.Count; i++)
            {
                if (!m_Database2.Tables.Item(i, null).SystemObject) retval++;
            }
            return retval;
        }

        /// <summary>
        /// Linear search with an exact, case-sensitive name match; returns the first match or null.
        /// </summary>
        private Table2 GetTableByName(string Name)
        {
            int i;
            for (i = 1; i <= m_Database2.Tables.Count; i++)
            {
                if (m_Database2.Tables.Item(i, null).Name == Name) return (Table2)m_Database2.Tables.Item(i, null);
            }
            return null;
        }

        /// <summary>
        /// Depends on every row in the filtered view having Status set to true or false.
        /// </summary>
        private List<string> GetNonExecutedTables(DataTable DT)
        {
            List<string> lTables = new List<string>();
            int i;
            for (i = 0; i < DT.DefaultView.Count; i++)
            {
                if (!(bool)DT.DefaultView[i]["Status"])
                {
                    lTables.Add(DT.DefaultView[i]["ObjectName"].ToString());
                }
            }
            return lTables;
        }

        #endregion

        #endregion

        #region Properties
        /// <summary>
        /// True after ConnectWithDatabase succeeds; Close does not reset it.
        /// </summary>
        public bool IsInitialized
        {
            get
            {
                return m_Initialized;
            }
        }
        #endregion
    }

    /// <summary>
    /// Read-only payload for both progress events.
    /// </summary>
    public class SqlBackupProgressEventArgs : EventArgs
    {
        private string m_Message = string.Empty;
        /// <summary>
        /// Percents is an integer from integer division, so it moves in whole steps and only the
        /// final messages are forced to 100.
        /// </summary>
        private int m_Percents = 0;

        public SqlBackupProgressEventArgs(string Message, int Percents)
        {
            m_Message = Message;
            m_Percents = Percents;
        }

        public string Message
        {
            get
            {
                return m_Message;
            }
        }
        public int Percents
        {
            get
            {
                return m_Percents;
            }
        }
    }
}
