// Stand-in of SQL-DMO (the COM library of SQL Server) for the backup engine: the members that
// CSqlBackup calls, over System.Data.SqlClient. A table is scripted from INFORMATION_SCHEMA, and its
// rows are copied to and from a data file that holds them as a DataSet in XML with its schema.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace SQLDMO
{
    /// <summary>
    /// Imitates SQL-DMO over one SqlConnection that every Database2 shares, moved with
    /// ChangeDatabase before it runs commands, so only one database is current at a time. Unlike
    /// SQL-DMO, the bulk copy writes and reads a DataTable as XML with its schema, whatever
    /// DataFileType says.
    /// </summary>
    public enum SQLDMO_EXEC_TYPE { SQLDMOExec_Default = 0 }
    public enum SQLDMO_OBJECT_TYPE { SQLDMOObj_UserTable = 8, SQLDMOObj_AllDatabaseObjects = 4607 }
    public enum SQLDMO_SCRIPT_TYPE { SQLDMOScript_Default = 4, SQLDMOScript_Drops = 1 }
    public enum SQLDMO_SCRIPT2_TYPE { SQLDMOScript2_Default = 0 }
    public enum SQLDMO_BCP_CODEPAGE_TYPE { SQLDMOCodePage_ACP = 0 }
    public enum SQLDMO_DATAFILE_TYPE { SQLDMODataFile_NativeFormat = 4 }

    public interface BulkCopy2
    {
        bool IncludeIdentityValues { get; set; }
        bool UseExistingConnection { get; set; }
        bool ServerBCPKeepIdentity { get; set; }
        SQLDMO_DATAFILE_TYPE DataFileType { get; set; }
        string DataFilePath { get; set; }
        void SetCodePage(SQLDMO_BCP_CODEPAGE_TYPE type, object codePage);
    }

    public class BulkCopy2Class : BulkCopy2
    {
        public bool IncludeIdentityValues { get; set; }
        public bool UseExistingConnection { get; set; }
        public bool ServerBCPKeepIdentity { get; set; }
        public SQLDMO_DATAFILE_TYPE DataFileType { get; set; }
        public string DataFilePath { get; set; }
        /// <summary>
        /// The code page is ignored; SQL-DMO applies it to the data file.
        /// </summary>
        public void SetCodePage(SQLDMO_BCP_CODEPAGE_TYPE type, object codePage) { }
    }

    public interface SQLServer2
    {
        bool EnableBcp { get; set; }
        bool LoginSecure { get; set; }
        Databases Databases { get; }
        void Connect(object serverName, object login, object password);
        void ExecuteImmediate(string command, SQLDMO_EXEC_TYPE type, int length);
        void DisConnect();
        void Close();
    }

    public class SQLServer2Class : SQLServer2
    {
        private SqlConnection m_Connection;
        private Databases m_Databases;

        public bool EnableBcp { get; set; }
        public bool LoginSecure { get; set; }
        public Databases Databases { get { return m_Databases; } }

        public void Connect(object serverName, object login, object password)
        {
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            builder.DataSource = Convert.ToString(serverName);
            builder.InitialCatalog = "master";
            if (LoginSecure)
                builder.IntegratedSecurity = true;
            else
            {
                builder.UserID = Convert.ToString(login);
                builder.Password = Convert.ToString(password);
            }
            m_Connection = new SqlConnection(builder.ConnectionString);
            m_Connection.Open();
            m_Databases = new Databases(m_Connection);
        }

        public void ExecuteImmediate(string command, SQLDMO_EXEC_TYPE type, int length)
        {
            m_Connection.ChangeDatabase("master");
            Execute(m_Connection, command);
        }

        public void DisConnect()
        {
            if (m_Connection != null)
                m_Connection.Close();
        }

        public void Close()
        {
            DisConnect();
            m_Connection = null;
        }

        internal static void Execute(SqlConnection connection, string command)
        {
            using (SqlCommand cmd = new SqlCommand(command, connection))
                cmd.ExecuteNonQuery();
        }
    }

    public class Databases
    {
        private readonly SqlConnection m_Connection;

        internal Databases(SqlConnection connection) { m_Connection = connection; }

        /// <summary>
        /// The database of that name; the server's list is asked on each call, so Refresh has
        /// nothing to do.
        /// </summary>
        public object Item(object index, object owner)
        {
            string name = Convert.ToString(index);
            using (SqlCommand cmd = new SqlCommand("SELECT name FROM master..sysdatabases WHERE name = @name", m_Connection))
            {
                m_Connection.ChangeDatabase("master");
                cmd.Parameters.AddWithValue("@name", name);
                object found = cmd.ExecuteScalar();
                if (found == null)
                    throw new ArgumentException("Database '" + name + "' not found.");
                return new Database2(m_Connection, (string)found);
            }
        }

        public void Refresh(object releaseMemberObjects) { }
    }

    public class Database2
    {
        private readonly SqlConnection m_Connection;
        private readonly string m_Name;

        internal Database2(SqlConnection connection, string name)
        {
            m_Connection = connection;
            m_Name = name;
        }

        public string Name { get { return m_Name; } }

        public Tables Tables { get { return new Tables(this); } }

        public void ExecuteImmediate(string command, SQLDMO_EXEC_TYPE type, int length)
        {
            SQLServer2Class.Execute(Use(), command);
        }

        /// <summary>
        /// A user table of that name (both object types mean a table here), or null.
        /// </summary>
        public Table2 GetObjectByName(string name, SQLDMO_OBJECT_TYPE type, object owner)
        {
            foreach (Table2 table in Tables.List())
                if (string.Equals(table.Name, name, StringComparison.OrdinalIgnoreCase))
                    return table;
            return null;
        }

        internal SqlConnection Use()
        {
            m_Connection.ChangeDatabase(m_Name);
            return m_Connection;
        }

        internal DataTable Query(string sql, string table)
        {
            using (SqlCommand cmd = new SqlCommand(sql, Use()))
            {
                if (table != null)
                    cmd.Parameters.AddWithValue("@table", table);
                DataTable result = new DataTable();
                new SqlDataAdapter(cmd).Fill(result);
                return result;
            }
        }
    }

    public class Tables
    {
        private readonly Database2 m_Database;

        internal Tables(Database2 database) { m_Database = database; }

        internal List<Table2> List()
        {
            List<Table2> tables = new List<Table2>();
            foreach (DataRow row in m_Database.Query("SELECT TABLE_NAME FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_TYPE = 'BASE TABLE' ORDER BY TABLE_NAME", null).Rows)
                tables.Add(new Table2(m_Database, (string)row[0]));
            return tables;
        }

        public int Count { get { return List().Count; } }

        /// <summary>
        /// The table at a position counted from 1, as DMO collections are.
        /// </summary>
        public Table2 Item(object index, object owner)
        {
            // Only a position is taken here; SQL-DMO's Tables.Item also accepts a table name,
            // which this Convert.ToInt32 would reject.
            return List()[Convert.ToInt32(index) - 1];
        }

        public void Refresh(object releaseMemberObjects) { }
    }

    public class Table2
    {
        private readonly Database2 m_Database;
        private readonly string m_Name;

        internal Table2(Database2 database, string name)
        {
            m_Database = database;
            m_Name = name;
        }

        public string Name { get { return m_Name; } }

        /// <summary>
        /// Fixed at false; SQL-DMO reports true for a system table.
        /// </summary>
        public bool SystemObject { get { return false; } }

        /// <summary>
        /// Every table is taken to be owned by dbo, where SQL-DMO qualifies it with its own owner.
        /// </summary>
        private string Quoted { get { return "[dbo].[" + m_Name.Replace("]", "]]") + "]"; } }

        /// <summary>
        /// The script that drops the table when it exists, or the one that creates it with its
        /// columns and primary key.
        /// </summary>
        public string Script(SQLDMO_SCRIPT_TYPE type, object scriptFilePath, SQLDMO_SCRIPT2_TYPE type2)
        {
            // The script file path and the second option set are ignored, and only each column's
            // type, length and nullability plus the primary key are scripted; SQL-DMO writes the
            // script to the file when one is given and also scripts identity columns.
            if (type == SQLDMO_SCRIPT_TYPE.SQLDMOScript_Drops)
                return "IF EXISTS (SELECT * FROM dbo.sysobjects WHERE id = OBJECT_ID(N'" + Quoted.Replace("'", "''")
                    + "') AND OBJECTPROPERTY(id, N'IsUserTable') = 1) DROP TABLE " + Quoted + "\r\n";

            StringBuilder script = new StringBuilder("CREATE TABLE " + Quoted + " (\r\n");
            DataTable columns = m_Database.Query("SELECT COLUMN_NAME, DATA_TYPE, CHARACTER_MAXIMUM_LENGTH, NUMERIC_PRECISION, NUMERIC_SCALE, IS_NULLABLE"
                + " FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = @table ORDER BY ORDINAL_POSITION", m_Name);
            foreach (DataRow column in columns.Rows)
            {
                string dataType = (string)column["DATA_TYPE"];
                if (column["CHARACTER_MAXIMUM_LENGTH"] != DBNull.Value)
                    dataType += "(" + (Convert.ToInt32(column["CHARACTER_MAXIMUM_LENGTH"]) < 0 ? "max" : Convert.ToString(column["CHARACTER_MAXIMUM_LENGTH"])) + ")";
                else if (column["NUMERIC_PRECISION"] != DBNull.Value)
                    dataType += "(" + column["NUMERIC_PRECISION"] + ", " + column["NUMERIC_SCALE"] + ")";
                script.Append("\t[" + column["COLUMN_NAME"] + "] " + dataType + ((string)column["IS_NULLABLE"] == "NO" ? " NOT NULL" : " NULL") + ",\r\n");
            }
            DataTable key = m_Database.Query("SELECT u.COLUMN_NAME, u.CONSTRAINT_NAME FROM INFORMATION_SCHEMA.CONSTRAINT_COLUMN_USAGE u"
                + " INNER JOIN dbo.sysobjects o ON o.name = u.CONSTRAINT_NAME WHERE u.TABLE_NAME = @table AND o.xtype = 'PK'", m_Name);
            if (key.Rows.Count > 0)
            {
                script.Append("\tCONSTRAINT [" + key.Rows[0][1] + "] PRIMARY KEY (");
                for (int i = 0; i < key.Rows.Count; i++)
                    script.Append((i > 0 ? ", [" : "[") + key.Rows[i][0] + "]");
                script.Append("),\r\n");
            }
            script.Length -= 3;
            return script.Append("\r\n)\r\n").ToString();
        }

        /// <summary>
        /// Writes every row of the table into the bulk copy's data file; gives the row count.
        /// </summary>
        public int ExportData(BulkCopy2 bulkCopy)
        {
            DataTable rows = m_Database.Query("SELECT * FROM " + Quoted, null);
            rows.TableName = m_Name;
            rows.WriteXml(bulkCopy.DataFilePath, XmlWriteMode.WriteSchema);
            return rows.Rows.Count;
        }

        /// <summary>
        /// Inserts the rows of the bulk copy's data file into the table; gives the row count.
        /// </summary>
        public int ImportData(BulkCopy2 bulkCopy)
        {
            // IncludeIdentityValues and ServerBCPKeepIdentity are never read; SQL-DMO's bulk copy
            // uses them to decide whether identity values from the file are kept.
            DataTable rows = new DataTable();
            rows.ReadXml(bulkCopy.DataFilePath);
            if (rows.Columns.Count == 0)
                return 0;
            StringBuilder names = new StringBuilder(), values = new StringBuilder();
            for (int i = 0; i < rows.Columns.Count; i++)
            {
                names.Append((i > 0 ? ", [" : "[") + rows.Columns[i].ColumnName + "]");
                values.Append((i > 0 ? ", @p" : "@p") + i);
            }
            SqlConnection connection = m_Database.Use();
            foreach (DataRow row in rows.Rows)
                using (SqlCommand cmd = new SqlCommand("INSERT INTO " + Quoted + " (" + names + ") VALUES (" + values + ")", connection))
                {
                    for (int i = 0; i < rows.Columns.Count; i++)
                        cmd.Parameters.AddWithValue("@p" + i, row[i]);
                    cmd.ExecuteNonQuery();
                }
            return rows.Rows.Count;
        }
    }
}
