/*
 * Inspects a SQL Server through a caller-supplied open SqlConnection: it lists databases, tables,
 * views, columns and key constraints, and reads DBID and DBVERSION rows from tblDBProperty. Each
 * method runs one command and collects its rows. In finally it closes the reader and detaches and
 * disposes the command, leaving the connection open for the caller. Errors are rethrown, not
 * wrapped. Most methods return null, false or an empty string on a null connection, and most list
 * lookups return null when no rows come back. CPK carries one table's primary key.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using PortalBuilder.Model;

namespace PortalBuilder.SQLDatabaseProviders
{
    /// <summary>
    /// Holds no state; every member is static and works only on the connection passed in.
    /// </summary>
    public class SQLQuery
    {

        /// <summary>
        /// Gets the database name list
        /// </summary>
        /// <param name="sqlConn">sql connection</param>
        /// <returns>return Data Base name List</returns>
        public static List<string> GetDatabasNames(SqlConnection sqlConn)
        {
            if (sqlConn == null)
                return null;

            SqlCommand sqlCommand = null;
            SqlDataReader sqlDataReader = null;
            List<String> dataBaseNames = null;

            try
            {
                string commText = "SELECT CATALOG_NAME FROM INFORMATION_SCHEMA.SCHEMATA";
                // When the server major version is 9 or higher, the list comes from
                // sys.databases. Any older version uses INFORMATION_SCHEMA.SCHEMATA.
                int serverMajor;
                // For example, a ServerVersion such as "12.0.1" splits to "12", which parses and
                // passes the check, while "8.0.1" gives 8 and keeps the default query. Reading
                // ServerVersion needs an open connection.
                if (int.TryParse(sqlConn.ServerVersion.Split('.')[0], out serverMajor) && serverMajor >= 9)
                    commText = "SELECT name FROM sys.databases";

                sqlCommand = new SqlCommand(commText, sqlConn);
                sqlDataReader = sqlCommand.ExecuteReader();
				// A query with no rows leaves dataBaseNames null, so callers get null rather than
				// an empty list.
				if (sqlDataReader.HasRows)
				{
					dataBaseNames = new List<string>();

					while (sqlDataReader.Read())
					{
						dataBaseNames.Add(sqlDataReader.GetString(0));
					}
				}

            }
            catch (Exception ex)
            {
                dataBaseNames = null;
                throw ex;
            }
            finally
            {
                if (sqlDataReader != null)
                    sqlDataReader.Close();
                if (sqlCommand != null)
                {
                    // The command is detached and disposed, but the connection itself is never
                    // closed here, because it belongs to the caller.
                    sqlCommand.Connection = null;
                    sqlCommand.Dispose();
                }
            }

            return dataBaseNames;
        }

        /// <summary>
        /// Gets the table name list
        /// </summary>
        /// <param name="sqlConn">sql connection</param>
        /// <param name="databaseName">data base name</param>
        /// <returns>return Table name List</returns>
        public static List<string> GetTableNames(SqlConnection sqlConn, string databaseName)
        {
            if (sqlConn == null)
                return null;

            SqlCommand sqlCommand = null;
            SqlDataReader sqlDataReader = null;
            // Starts as an empty list, so unlike GetDatabasNames a database without tables returns
            // an empty list, not null.
            List<String> tableNames = new List<String>();

            // xtype 'U' picks user tables from sysobjects in whichever database the connection
            // currently uses.
            string commText = "SELECT name FROM sysobjects WHERE xtype='U' ";

            try
            {
                sqlCommand = new SqlCommand(commText, sqlConn);
                sqlDataReader = sqlCommand.ExecuteReader();
                if (sqlDataReader.HasRows)
                {
                    tableNames = new List<string>();

                    while (sqlDataReader.Read())
                    {
                        tableNames.Add(sqlDataReader.GetString(0));
                    }
                }

            }
            catch (Exception ex)
            {
                tableNames = null;
                throw ex;
            }
            finally
            {
                if (sqlDataReader != null)
                    sqlDataReader.Close();
                if (sqlCommand != null)
                {
                    sqlCommand.Connection = null;
                    sqlCommand.Dispose();
                }
            }

            return tableNames;
        }
        public static List<IDGColumn> GetTableColumns(SqlConnection sqlConn, string databaseName, string tblName)
        {
            if (sqlConn == null)
                return null;

            SqlCommand sqlCommand = null;
            SqlDataReader sqlDataReader = null;
            List<IDGColumn> lst = null;

            try
            {
                // The join matches columns by name and keeps only those whose syscolumns id equals
                // the table's object id, so same-named columns of other tables drop out;
                // TABLE_CATALOG must also equal databaseName. Reader ordinals used below: 0 name,
                // 3 IS_NULLABLE, 4 DATA_TYPE, 5 length, 7 prec.
                string comm = "SELECT COLUMN_NAME,ORDINAL_POSITION,COLUMN_DEFAULT,IS_NULLABLE,DATA_TYPE,length,autoval,prec FROM INFORMATION_SCHEMA.COLUMNS INNER JOIN syscolumns ON syscolumns.name=COLUMN_NAME where TABLE_CATALOG=@DatabaseName AND TABLE_NAME=@tblNAME AND id=OBJECT_ID(@tblNAME) ";

                sqlCommand = new SqlCommand(comm, sqlConn);
                sqlCommand.Parameters.AddWithValue("@DatabaseName", databaseName ?? string.Empty);
                sqlCommand.Parameters.AddWithValue("@tblNAME", tblName ?? string.Empty);
                sqlDataReader = sqlCommand.ExecuteReader();
                if (sqlDataReader.HasRows)
                {

                    lst = new List<IDGColumn>();
                    // There is no ORDER BY, so columns are added in whatever order the server
                    // returns them.
                    while (sqlDataReader.Read())
                    {
                        IDGColumn col = new DGColumn();
                        if (!sqlDataReader.IsDBNull(0))
                            col.Name = sqlDataReader.GetString(0);
                        if (!sqlDataReader.IsDBNull(3))
                        {
                            string tmp = sqlDataReader.GetString(3);
                            // Only "NO", in any case and after trimming, disallows nulls; any
                            // other text allows them, and a NULL IS_NULLABLE is treated as not
                            // nullable.
                            col.AllowDBNull = (tmp.ToUpper().Trim() == "NO" ? false : true);
                        }
                        else
                            col.AllowDBNull = false;
                        if (!sqlDataReader.IsDBNull(4))
                        {
                            string tmp = sqlDataReader.GetString(4);
                            // DATA_TYPE is mapped onto SqlDbType by its name, ignoring case, with
                            // numeric and sql_variant taken as Decimal and Variant. A
                            // type name with no matching enum member throws, and that aborts the
                            // whole list.
                            if (tmp.Trim().Equals("numeric", StringComparison.OrdinalIgnoreCase))
                                tmp = "Decimal";
                            else if (tmp.Trim().Equals("sql_variant", StringComparison.OrdinalIgnoreCase))
                                tmp = "Variant";
                            // For example, "nvarchar" parses to SqlDbType.NVarChar because the
                            // ignore-case flag is true.
                            SqlDbType dataType = (SqlDbType)Enum.Parse(typeof(SqlDbType), tmp, true);
                            col.DataType = ColumnDataType.GetTypeFormSqlDbType(dataType);
                        }
                        // The else without braces belongs to the inner if, so Length is set only
                        // when column 5 is not NULL; a "String" DataType then takes prec from
                        // column 7, and every other type takes length from column 5.
                        if (!sqlDataReader.IsDBNull(5))
                            if (col.DataType == "String")
                                col.Length = sqlDataReader.GetValue(7).ToString();
                            else
                                col.Length = sqlDataReader.GetValue(5).ToString();
                      lst.Add(col);
                    }

                }


            }
            catch (Exception ex)
            {
                lst = null;
                throw ex;
            }
            finally
            {
                if (sqlDataReader != null)
                    sqlDataReader.Close();
                if (sqlCommand != null)
                {
                    sqlCommand.Connection = null;
                    sqlCommand.Dispose();
                }
            }

            return lst;
        }
        public static CPK GetTablePK(SqlConnection sqlConn, string tblName)
        {
            if (sqlConn == null)
                return null;

            SqlCommand sqlCommand = null;
            SqlDataReader sqlDataReader = null;
            CPK pk = null;

            try
            {
                // In sysobjects, type 'K' with xtype 'PK' marks primary key constraints; the join
                // on the constraint name links them to their columns in the current database.
                string comm = @"SELECT CONSTRAINT_NAME,TABLE_NAME,COLUMN_NAME,type,xtype
                                FROM INFORMATION_SCHEMA.CONSTRAINT_COLUMN_USAGE 
                                INNER JOIN sysobjects ON sysobjects.name = INFORMATION_SCHEMA.CONSTRAINT_COLUMN_USAGE.CONSTRAINT_NAME 
                          WHERE type='K' AND xtype='PK' AND TABLE_NAME=@tblName";

                sqlCommand = new SqlCommand(comm, sqlConn);
                sqlCommand.Parameters.AddWithValue("@tblName", tblName ?? string.Empty);
                sqlDataReader = sqlCommand.ExecuteReader();
                if (sqlDataReader.HasRows)
                {

                    // A table without a primary key returns null, not an empty CPK.
                    pk = new CPK();
                    while (sqlDataReader.Read())
                    {
                        // A composite key returns one row per column, so PK_NAME and TABLE_NAME
                        // are overwritten with the same values each time while Column_Names grows;
                        // for example, a key on OrderID and LineNo ends with both names in the
                        // list.
                        pk.PK_NAME = sqlDataReader.GetString(0);
                        pk.TABLE_NAME = sqlDataReader.GetString(1);
                        pk.Column_Names.Add(sqlDataReader.GetString(2));
                    }

                }


            }
            catch (Exception ex)
            {
                pk = null;
                throw ex;
            }
            finally
            {
                if (sqlDataReader != null)
                    sqlDataReader.Close();
                if (sqlCommand != null)
                {
                    sqlCommand.Connection = null;
                    sqlCommand.Dispose();
                }
            }

            return pk;
        }
        public static List<IRelationShip> GetTableFK(SqlConnection sqlConn, string tblName)
        {
            if (sqlConn == null)
                return null;

            SqlCommand sqlCommand = null;
            SqlDataReader sqlDataReader = null;
            List<IRelationShip> fk = null;

            try
            {
                // The same lookup as GetTablePK, but filtered to foreign key constraints (type and
                // xtype 'F') on tblName.
                string comm = @"SELECT CONSTRAINT_NAME,TABLE_NAME,COLUMN_NAME,type,xtype
                                FROM INFORMATION_SCHEMA.CONSTRAINT_COLUMN_USAGE 
                                INNER JOIN sysobjects ON sysobjects.name = INFORMATION_SCHEMA.CONSTRAINT_COLUMN_USAGE.CONSTRAINT_NAME 
                          WHERE type='F' AND xtype='F' AND TABLE_NAME=@tblName";

                sqlCommand = new SqlCommand(comm, sqlConn);
                sqlCommand.Parameters.AddWithValue("@tblName", tblName ?? string.Empty);
                sqlDataReader = sqlCommand.ExecuteReader();
                if (sqlDataReader.HasRows)
                {

                    fk = new List<IRelationShip>();
                    while (sqlDataReader.Read())
                    {
                        // Builds one Relationship per row, so a foreign key over two columns gives
                        // two entries with the same Name. Only Name, ParentDataGroup and
                        // ParentDGColumn are filled, from the constraint name, tblName and the
                        // constrained column.
                        IRelationShip r = new Relationship();
                        r.Name = sqlDataReader.GetString(0);
                        r.ParentDataGroup = sqlDataReader.GetString(1);
                        r.ParentDGColumn = sqlDataReader.GetString(2);
                        fk.Add(r);
                    }

                }


            }
            catch (Exception ex)
            {
                fk = null;
                throw ex;
            }
            finally
            {
                if (sqlDataReader != null)
                    sqlDataReader.Close();
                if (sqlCommand != null)
                {
                    sqlCommand.Connection = null;
                    sqlCommand.Dispose();
                }
            }

            return fk;
        }

        public static List<string> GetViewNames(SqlConnection conn)
        {
            // Starts as an empty list, so when no views exist an empty list comes back rather than
            // null. There is no null check on conn, so a null connection fails in ExecuteReader
            // and that error is rethrown.
            List<String> viewNames = new List<String> ();

            // OBJECTPROPERTY IsView keeps only views, and names whose first three characters are
            // 'sys' are left out.
            string commText = @"
                 select name  from sysobjects 
                 where  OBJECTPROPERTY(id, N'IsView') = 1 
                 and SUBSTRING(name,1,3) != 'sys' ";

            SqlCommand sqlComm = new SqlCommand(commText, conn);

            SqlDataReader dataReader = null;

            try
            {
                dataReader = sqlComm.ExecuteReader();
                if (dataReader.HasRows)
                {
                    viewNames = new List<string>();

                    while (dataReader.Read())
                    {
                        viewNames.Add(dataReader.GetString(0));
                    }
                }


            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (dataReader != null)
                {
                    dataReader.Close();
                    dataReader.Dispose();
                    dataReader = null;
                }
            }

            return viewNames;
        }

		public static bool isValidDatabase(SqlConnection sqlConn, string databaseName)
		{
			bool res = false;

			if (sqlConn == null)
				return false;

			SqlCommand sqlComm = null;
			SqlDataReader sqlDataReader = null;

            try
            {
                // ChangeDatabase switches the caller's connection to databaseName, and it stays
                // there after return even when no DBID row is found, so later helpers on the same
                // connection query that database.
                sqlConn.ChangeDatabase(databaseName);

                string commText = "SELECT Value FROM tblDBProperty WHERE Property='DBID' ";
                sqlComm = new SqlCommand(commText, sqlConn);

                sqlDataReader = sqlComm.ExecuteReader();

                // The result depends only on at least one DBID row existing; the value read is not
                // compared with anything. A database without tblDBProperty raises a SqlException,
                // which is rethrown rather than turned into false.
                if (sqlDataReader.HasRows)
                {
                    string DatabaseID = string.Empty;
                    while (sqlDataReader.Read())
                    {
                        DatabaseID = sqlDataReader.GetString(0);

                    }
                    res = true;
                }
            }
            catch (Exception ex)
            {
                res = false;
                throw ex;
            }
            finally
            {
                if (sqlDataReader != null)
                    sqlDataReader.Close();
                if (sqlComm != null)
                {
                    sqlComm.Connection = null;
                    sqlComm.Dispose();
                }
            }

			return res;
		}

        public static bool isValidVersion(SqlConnection sqlConn, string version)
        {
            bool res = false;

            if (sqlConn == null)
                return false;

            SqlCommand sqlCommand = null;
            SqlDataReader sqlDataReader = null;

            try
            {
                // Runs against whatever database the connection currently uses, so a specific
                // database has to be selected first, for example through isValidDatabase.
                string commText = "SELECT Value FROM tblDBProperty WHERE Property='DBVERSION' ";
               
                sqlCommand = new SqlCommand(commText, sqlConn);
                sqlDataReader = sqlCommand.ExecuteReader();
				if (sqlDataReader.HasRows)
				{
					string ServerVersion = string.Empty;
					// If several DBVERSION rows exist, the last one read is the one compared.
					while (sqlDataReader.Read())
					{
						ServerVersion = sqlDataReader.GetString(0);

					}
					// The comparison ignores surrounding spaces and letter case, so " 2.1a"
					// matches "2.1A"; a null version throws here and the error is rethrown. With
					// no DBVERSION row the result stays false.
					if (version.Trim().ToUpper() == ServerVersion.Trim().ToUpper())
						res = true;
				}
            }
            catch (Exception ex)
            {
                res = false;
                throw ex;
            }
            finally
            {
                if (sqlDataReader != null)
                    sqlDataReader.Close();
                if (sqlCommand != null)
                {
                    sqlCommand.Connection = null;
                    sqlCommand.Dispose();
                }
            }

            return res;
        }

		public static string GetDatabaseVersion(SqlConnection sqlConn)
		{
			string res = string.Empty;

			if (sqlConn == null)
				return "";

			SqlCommand sqlCommand = null;
			SqlDataReader sqlDataReader = null;

			try
			{
				string commText = @"SELECT Value FROM tblDBProperty WHERE Property='DBVERSION' ";

				sqlCommand = new SqlCommand(commText, sqlConn);
				sqlDataReader = sqlCommand.ExecuteReader();
				// Returns the last DBVERSION value read, or an empty string when there is no such
				// row.
				if (sqlDataReader.HasRows)
				{
					while (sqlDataReader.Read())
					{
						res = sqlDataReader.GetString(0);
					}
				}
			}
			catch (Exception ex)
			{
				res = string.Empty;
				throw ex;
			}
			finally
			{
				if (sqlDataReader != null)
					sqlDataReader.Close();
				if (sqlCommand != null)
				{
					sqlCommand.Connection = null;
					sqlCommand.Dispose();
				}
			}

			return res;
		}

		public static bool IsDatabaseExsists(SqlConnection sqlConn, string dataBaseName)
		{
			// Errors from GetDatabasNames reach the caller; a null connection or an empty list
			// gives false.
			List<string > lstDatabases = GetDatabasNames(sqlConn);
			if (lstDatabases == null || lstDatabases.Count < 1)
				return false;
			
			foreach (string item in lstDatabases)
			{
				// The == test is ordinal and case-sensitive, so "Portal" does not match "portal"
				// even where the server treats names without case.
				if (item == dataBaseName)
					return true;
			}

			return false;
		}


    }

	/// <summary>
	/// Holds one table's primary key as filled by GetTablePK: the constraint name, the table name
	/// and the key's columns in reader order.
	/// </summary>
	public class CPK
	{
		private string m_PK_NAME;
		public string PK_NAME
		{
			get { return m_PK_NAME; }
			set { m_PK_NAME = value; }
		}

		private string m_TABLE_NAME;
		public string TABLE_NAME
		{
			get { return m_TABLE_NAME; }
			set { m_TABLE_NAME = value; }
		}

		/// <summary>
		/// An untyped ArrayList of column-name strings; the constructor creates it so GetTablePK
		/// can Add to it without a null check.
		/// </summary>
		private System.Collections.ArrayList m_Column_Names;
		public System.Collections.ArrayList Column_Names
		{
			get { return m_Column_Names; }
			set { m_Column_Names = value; }
		}

		private string m_ADDStr;
		public string ADDStr
		{
			get { return m_ADDStr; }
			set { m_ADDStr = value; }
		}

		private string m_DROPStr;
		public string DROPStr
		{
			get { return m_DROPStr; }
			set { m_DROPStr = value; }
		}


		/// <summary>
		/// Every field starts non-null: the strings are empty and the column list is empty.
		/// </summary>
		public CPK()
		{
			m_PK_NAME = string.Empty;
			m_Column_Names = new System.Collections.ArrayList();
			m_ADDStr = string.Empty;
			m_DROPStr = string.Empty;
			m_TABLE_NAME = string.Empty;
		}
	}
}
