/*
 * Reads schema details from a SQL Server catalog over a SqlConnection the caller supplies, and
 * turns them into database names, user table names, CColumn lists and CPK, CFK and CIX keys. Every
 * method is static and follows one pattern. It returns null for a null connection, may switch the
 * connection's current database, and runs one query whose rows it copies. In finally it closes the
 * reader and disposes the command but leaves the connection open. The connection must already be
 * open, and any database switch stays in effect after the call returns. Only GetDatabasNames
 * returns an empty list when the query finds nothing; the other methods return null then.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;

namespace obleRix.SQLExternalDataGroupProvider
{
    public class SQLQuery
    {
        public SQLQuery()
            : base() { }

        /// <summary>
        /// Lists the catalog names visible to the connection. lRet is created before the query
        /// runs, so a query with no rows gives an empty ArrayList, not null.
        /// </summary>
        public static ArrayList GetDatabasNames(SqlConnection sqlConn)
        {
            if (sqlConn == null)
                return null;

            SqlCommand sqlCmd = null;
            SqlDataReader dataReader = null;
            ArrayList lRet = new ArrayList();
            try
            { 
                string sqlQuery = "SELECT CATALOG_NAME FROM INFORMATION_SCHEMA.SCHEMATA";
                // Server versions 09 and later use sys.databases instead of
                // INFORMATION_SCHEMA.SCHEMATA.
                int majorVersion;
                // ServerVersion reads as major.minor.build, and only the part before the first dot
                // is parsed. For example, 11.00.2100 gives 11 and selects sys.databases, while an
                // unparsable value keeps the INFORMATION_SCHEMA query.
                if (int.TryParse(sqlConn.ServerVersion.Split('.')[0], out majorVersion) && majorVersion >= 9)
                    sqlQuery = "SELECT name FROM sys.databases";

                sqlCmd = new SqlCommand(sqlQuery, sqlConn);
                dataReader = sqlCmd.ExecuteReader();
                if (dataReader.HasRows)
                {
                    lRet = new ArrayList();
                    while (dataReader.Read())
                    {
                        lRet.Add(dataReader.GetString(0));
                    }
                }
            }
            catch (Exception ex)
            {
                lRet = null;
                throw ex;
            }
            finally
            {
                // The reader is closed first because an open SqlDataReader keeps the connection
                // busy. The command is then detached and disposed, leaving the caller's connection
                // open for the next query.
                if (dataReader != null)
                    dataReader.Close();

                if (sqlCmd != null)
                {
                    sqlCmd.Connection = null;
                    sqlCmd.Dispose();
                }
            }

            return lRet;
        }
        /// <summary>
        /// Returns the names of user tables, which are sysobjects rows with xtype U, in the chosen
        /// database, or null when there are none. A non-empty databaseName first switches the
        /// connection, and the switch stays in effect for the caller.
        /// </summary>
        public static List<string> GetTableNames(SqlConnection sqlConn, string databaseName)
        {
            if (sqlConn == null)
                return null;

            SqlCommand sqlCmd = null;
            SqlDataReader dataReader = null;
            List<string> lRet = null;
            try
            {

                if (!string.IsNullOrEmpty(databaseName))
                    sqlConn.ChangeDatabase(databaseName);

                string sqlQuery = "SELECT name FROM sysobjects WHERE xtype='U' ";
                sqlCmd = new SqlCommand(sqlQuery, sqlConn);
                dataReader = sqlCmd.ExecuteReader();
                if (dataReader.HasRows)
                {
                    lRet = new List<string>();
                    while (dataReader.Read())
                    {
                        lRet.Add(dataReader.GetString(0));
                    }
                }


            }
            catch (Exception ex)
            {
                lRet = null;
                throw ex;
            }
            finally
            {
                if (dataReader != null)
                    dataReader.Close();

                if (sqlCmd != null)
                {
                    sqlCmd.Connection = null;
                    sqlCmd.Dispose();
                }
            }

            return lRet;
        }
        public static List<CColumn> GetTableColumns(SqlConnection sqlConn, string databaseName, string tblName)
        {
            if (sqlConn == null)
                return null;

            SqlCommand sqlCmd = null;
            SqlDataReader dataReader = null;
            List<CColumn> lRet = null;
            try
            {
                if (!string.IsNullOrEmpty(databaseName))
                    sqlConn.ChangeDatabase(databaseName);
                
                // Joins INFORMATION_SCHEMA.COLUMNS to syscolumns by column name, and the
                // id=OBJECT_ID condition keeps only this table's syscolumns rows. The reader
                // indexes are: 0 name, 1 ordinal position (not read below), 2 default, 3 nullable,
                // 4 type, 5 length, 6 autoval and 7 prec.
                string sqlQuery = "SELECT COLUMN_NAME,ORDINAL_POSITION,COLUMN_DEFAULT,IS_NULLABLE,DATA_TYPE,length,autoval,prec " +
                     "FROM INFORMATION_SCHEMA.COLUMNS INNER JOIN syscolumns ON syscolumns.name=COLUMN_NAME " +
                     "where TABLE_CATALOG=@DatabaseName AND TABLE_NAME=@tblNAME " +
                     "AND id=OBJECT_ID(@tblNAME) ";

                sqlCmd = new SqlCommand(sqlQuery, sqlConn);
                // A null or empty name is sent as the connection's current database.
                sqlCmd.Parameters.AddWithValue("@DatabaseName", string.IsNullOrEmpty(databaseName) ? sqlConn.Database : databaseName);
                // A parameter whose value is a plain null is not sent, and the command would then
                // fail. Null therefore becomes an empty string, which matches no table and makes
                // the method return null.
                sqlCmd.Parameters.AddWithValue("@tblNAME", (object)tblName ?? string.Empty);
                dataReader = sqlCmd.ExecuteReader();
                if (dataReader.HasRows)
                {
                    lRet = new List<CColumn>();
                    while (dataReader.Read())
                    {
                        CColumn lTblColumn = new CColumn();
                        if (!dataReader.IsDBNull(0))
                            lTblColumn.COLUMN_NAME = dataReader.GetString(0);
                        if (!dataReader.IsDBNull(2))
                            lTblColumn.COLUMN_DEFAULT = dataReader.GetString(2);
                        else
                            lTblColumn.COLUMN_DEFAULT = string.Empty;
                        if (!dataReader.IsDBNull(3))
                        {//Provera da li e NULABLE
                            string nulableValue = dataReader.GetString(3);
                            // Trimmed and upper-cased, so "no " and "NO" both give false. Any
                            // other text, such as YES, gives true.
                            lTblColumn.IS_NULLABLE = (nulableValue.ToUpper().Trim() == "NO") ? false : true;
                        }
                        else
                            lTblColumn.IS_NULLABLE = false;

                        // The type is read before the length because the nchar and nvarchar test
                        // below depends on it.
                        if (!dataReader.IsDBNull(4))
                            lTblColumn.DATA_TYPE = dataReader.GetString(4);
                        if (!dataReader.IsDBNull(5))
                        {
                            // For these types syscolumns.length counts bytes, two per character,
                            // so nvarchar(50) would give 100 while prec holds 50. A null prec
                            // becomes an empty string through DBNull.ToString.
                            if ((lTblColumn.DATA_TYPE == "nchar" || lTblColumn.DATA_TYPE == "nvarchar"))
                                lTblColumn.LENGTH = dataReader.GetValue(7).ToString();
                            else
                                lTblColumn.LENGTH = dataReader.GetValue(5).ToString();
                        }
                        if (!dataReader.IsDBNull(6))
                            lTblColumn.IS_IDENTITY = true;
                        else
                            lTblColumn.IS_IDENTITY = false;


                        lRet.Add(lTblColumn);
                    }
                }
            }
            catch (Exception ex)
            {
                lRet = null;
                throw ex;
            }
            finally
            {
                if (dataReader != null)
                    dataReader.Close();

                if (sqlCmd != null)
                {
                    sqlCmd.Connection = null;
                    sqlCmd.Dispose();
                }
            }

            return lRet;
        }
        /// <summary>
        /// Each reader row is one column of the table's primary key. Every row rewrites the name
        /// and table with the same values, and columns are appended in the order the server returns
        /// them, since the query has no ORDER BY. A table without a primary key gives null.
        /// </summary>
        public static CPK GetTablePK(SqlConnection sqlConn, string databaseName, string tblName)
        {
            if (sqlConn == null)
                return null;

            SqlCommand sqlCmd = null;
            SqlDataReader dataReader = null;
            CPK lRet = null;
            try
            {
                if (!string.IsNullOrEmpty(databaseName))
                    sqlConn.ChangeDatabase(databaseName);

                // type K with xtype PK selects primary key constraints in sysobjects, joined to
                // their column usage by constraint name.
                string sqlQuery = "SELECT CONSTRAINT_NAME,TABLE_NAME,COLUMN_NAME,type,xtype FROM INFORMATION_SCHEMA.CONSTRAINT_COLUMN_USAGE " +
                "INNER JOIN sysobjects ON sysobjects.name = INFORMATION_SCHEMA.CONSTRAINT_COLUMN_USAGE.CONSTRAINT_NAME " +
                "WHERE type='K' AND xtype='PK' AND TABLE_NAME=@tblName";

                sqlCmd = new SqlCommand(sqlQuery, sqlConn);
                sqlCmd.Parameters.AddWithValue("@tblName", (object)tblName ?? string.Empty);
                dataReader = sqlCmd.ExecuteReader();
                if (dataReader.HasRows)
                {
                    lRet = new CPK();
                    while (dataReader.Read())
                    {
                        lRet.PK_NAME = dataReader.GetString(0);
                        lRet.TABLE_NAME = dataReader.GetString(1);
                        lRet.Column_Names.Add(dataReader.GetString(2));
                    }
                }
            }
            catch (Exception ex)
            {
                lRet = null;
                throw ex;
            }
            finally
            {
                if (dataReader != null)
                    dataReader.Close();

                if (sqlCmd != null)
                {
                    sqlCmd.Connection = null;
                    sqlCmd.Dispose();
                }
            }

            return lRet;
        }

        /// <summary>
        /// Unlike the methods above, this one calls ChangeDatabase without checking databaseName,
        /// so callers must pass a database name. Each row becomes its own CFK holding one column,
        /// so a key over two columns comes back as two CFK objects with the same FK_NAME.
        /// </summary>
        public static ArrayList GetTableFK(SqlConnection sqlConn, string databaseName, string tblName)
        {
            if (sqlConn == null)
                return null;

            SqlCommand sqlCmd = null;
            SqlDataReader dataReader = null;
            ArrayList lRet = null;
            try
            {
                sqlConn.ChangeDatabase(databaseName);

                // type F with xtype F selects foreign key constraints, joined to their column
                // usage by constraint name and filtered to tblName.
                string sqlQuery = "SELECT CONSTRAINT_NAME,TABLE_NAME,COLUMN_NAME,type,xtype FROM INFORMATION_SCHEMA.CONSTRAINT_COLUMN_USAGE " +
                "INNER JOIN sysobjects ON sysobjects.name = INFORMATION_SCHEMA.CONSTRAINT_COLUMN_USAGE.CONSTRAINT_NAME " +
                "WHERE type='F' AND xtype='F' AND TABLE_NAME=@tblName";

                sqlCmd = new SqlCommand(sqlQuery, sqlConn);
                sqlCmd.Parameters.AddWithValue("@tblName", (object)tblName ?? string.Empty);
                dataReader = sqlCmd.ExecuteReader();
                if (dataReader.HasRows)
                {
                    lRet = new ArrayList();
                    while (dataReader.Read())
                    {
                        CFK tmpFK = new CFK();
                        tmpFK.FK_NAME = dataReader.GetString(0);
                        tmpFK.TABLE_NAME = dataReader.GetString(1);
                        tmpFK.Column_Names.Add(dataReader.GetString(2));
                        lRet.Add(tmpFK);
                    }
                }
            }
            catch (Exception ex)
            {
                lRet = null;
                throw ex;
            }
            finally
            {
                if (dataReader != null)
                    dataReader.Close();

                if (sqlCmd != null)
                {
                    sqlCmd.Connection = null;
                    sqlCmd.Dispose();
                }
            }

            return lRet;
        }

        /// <summary>
        /// Needs a database name, like GetTableFK. Rows that belong to one unique key (type K,
        /// xtype UQ) are merged into a single CIX, found by a linear search on IX_NAME. For
        /// example, rows (UQ_A, c1), (UQ_B, c2), (UQ_A, c3) give UQ_A with c1 and c3, then UQ_B
        /// with c2, in order of first appearance.
        /// </summary>
        public static ArrayList GetTableIX(SqlConnection sqlConn, string databaseName, string tblName)
        {
            if (sqlConn == null)
                return null;

            SqlCommand sqlCmd = null;
            SqlDataReader dataReader = null;
            ArrayList lRet = null;
            try
            {
                sqlConn.ChangeDatabase(databaseName);

                string sqlQuery = "SELECT CONSTRAINT_NAME,TABLE_NAME,COLUMN_NAME,type,xtype FROM INFORMATION_SCHEMA.CONSTRAINT_COLUMN_USAGE " +
                "INNER JOIN sysobjects ON sysobjects.name = INFORMATION_SCHEMA.CONSTRAINT_COLUMN_USAGE.CONSTRAINT_NAME " +
                "WHERE type='K' AND xtype='UQ' AND TABLE_NAME=@tblName";

                sqlCmd = new SqlCommand(sqlQuery, sqlConn);
                sqlCmd.Parameters.AddWithValue("@tblName", (object)tblName ?? string.Empty);
                dataReader = sqlCmd.ExecuteReader();
                if (dataReader.HasRows)
                {
                    lRet = new ArrayList();
                    while (dataReader.Read())
                    {
                        string ixName = dataReader.GetString(0);
                        CIX tmpIX = null;
                        foreach (CIX existingIX in lRet)
                        {
                            if (existingIX.IX_NAME == ixName)
                            {
                                tmpIX = existingIX;
                                break;
                            }
                        }
                        // TABLE_NAME is taken only from the first row of each key; later rows of
                        // the same key just add a column.
                        if (tmpIX == null)
                        {
                            tmpIX = new CIX();
                            tmpIX.IX_NAME = ixName;
                            tmpIX.TABLE_NAME = dataReader.GetString(1);
                            lRet.Add(tmpIX);
                        }
                        tmpIX.Column_Names.Add(dataReader.GetString(2));
                    }
                }
            }
            catch (Exception ex)
            {
                lRet = null;
                throw ex;
            }
            finally
            {
                if (dataReader != null)
                    dataReader.Close();

                if (sqlCmd != null)
                {
                    sqlCmd.Connection = null;
                    sqlCmd.Dispose();
                }
            }

            return lRet;
        }        
    }
}
