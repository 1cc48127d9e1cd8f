/*
 * Maps a portal data model onto a SQL Server database and reads and writes the rows of its tables
 * and views. Create either builds a new database from the model inside one transaction or, when
 * the database already exists, compares the model with the live schema and replays drop and add
 * statements in a fixed order. Both paths finish by running folders of .sql scripts. Row methods
 * (Insert, Update, Delete, GetRow, GetDataTable, ExecuteReader) turn model column names into
 * statements with bound parameters, and the two query methods also turn DBCriteria items into a
 * WHERE clause. Most methods share the inherited Connection, which Create, CreateNewDatabase and
 * UpdateDatabase replace, so schema deployment decides which database later row calls reach.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Drawing.Imaging;
using System.Collections;
using System.Data.SqlTypes;

using PortalBuilder.Model;
using PortalBuilder.Base;
using PortalBuilder.DatabaseProvider;
using PortalBuilder.PortalServices;

namespace PortalBuilder.SQLDatabaseProviders
{
    /// <summary>
    /// Implements IDBDataModelProvider on top of BaseSQLDBProvider, from which it takes Connection,
    /// m_Connection, m_ConnectionString, ConnectionString and Initialize.
    /// </summary>
    public class CDBDataModelProvider : BaseSQLDBProvider, IDBDataModelProvider
    {
        #region constructors
        /// <summary>
        /// Schema prefix put before every table reference in generated view text; the join
        /// conditions in getStringAtFromClauseInViewQuery also write "dbo." literally on the parent
        /// side, so changing this constant alone leaves those in place.
        /// </summary>
        private const string ViewTablePrefix = "dbo.";
        public CDBDataModelProvider()
        {
           
        }
        #endregion

        #region IDataModelProviderMembers

        /// <summary>
        /// Only forwards the configuration to the base provider; this class keeps no settings of
        /// its own.
        /// </summary>
        public override void Initialize(ConfigCollection config)
        {
            base.Initialize(config);
        }
        /// <summary>
        /// Entry point for schema deployment. It connects to master, makes that the provider
        /// connection so SQLQuery can test whether the model's database exists, and then either
        /// creates it from scratch or updates it in place. Failures from either branch come back in
        /// the return value; an exception raised here, such as a failed Open, is also written to
        /// the Windows event log under the source SQLDataModelProvider.
        /// </summary>
        public DBProviderReturn<bool> Create(IPortalDataModel iDatabaseSchema)
        {
            DBProviderReturn<bool> retVal = new DBProviderReturn<bool>();
            try
            {
                // Connecting to master first lets the existence check run before the target
                // database exists.
                string connectionString = SQLDBProviderManager.CreateConnectionString(PortalConfig.Config, "master");
                
                SqlConnection conn = new SqlConnection(connectionString);
                conn.Open();
                // The existence check below reads through Connection, so the master connection
                // must be stored first.
                this.m_Connection = conn;
                if(!SQLQuery.IsDatabaseExsists(Connection,iDatabaseSchema.Name))
                    retVal = this.CreateDatabase(iDatabaseSchema);
                else
                    retVal=this.UpdateDatabase(iDatabaseSchema);
                    
            }
            catch (Exception e)
            {
                retVal.Sucess = false;
                retVal.Exception = e;
                System.Diagnostics.EventLog.WriteEntry("SQLDataModelProvider", e.ToString(), System.Diagnostics.EventLogEntryType.Error);
            }
            return retVal;
        }

        /// <summary>
        /// Builds a fresh database. Order matters: tables first, then foreign keys, which need both
        /// tables and their keys, then views, which select from the tables, and last the
        /// post-create scripts, which may use any of these. Everything but the CREATE DATABASE runs
        /// in one transaction, so a failing step rolls back every table, key and view while the
        /// empty database stays, and a later Create call then takes the update path.
        /// </summary>
        private DBProviderReturn<bool> CreateDatabase(IPortalDataModel iDatabaseSchema)
        {
            DBProviderReturn<bool> retVal = new DBProviderReturn<bool>();
            SqlTransaction transaction = null;
            try
            {


                //create database
                this.CreateNewDatabase(iDatabaseSchema.Name);

                //create rest database
                transaction = Connection.BeginTransaction();
                // Connection now points at the new database because CreateNewDatabase replaced it,
                // so the transaction begun just above runs there.
                foreach (IDataGroup iDataGroup in iDatabaseSchema.DataGroups)
                {
                    if (!iDataGroup.IsExternal)//create only real tables not external
                        this.Create(iDataGroup, transaction);

                }
                // A null relationship collection is skipped; each relationship becomes a foreign
                // key on its child table.
                if (iDatabaseSchema.RelationShips != null)
                {
                    foreach (IRelationShip relationShip in iDatabaseSchema.RelationShips)
                    {
                        this.Create(relationShip, transaction);
                    }
                }
                // Views come after tables and keys because their SELECT names the tables' columns.
                foreach (IDataViewGroup iDataViewGroup in iDatabaseSchema.DataViewGroups)
                {
                    this.CreateView(iDataViewGroup, transaction);
                }

                // Engine scripts and portal scripts run inside the same transaction, so a failing
                // script also undoes the tables, keys and views.
                PostCreate(transaction, Connection);
                transaction.Commit();
                retVal.Sucess = true;
                retVal.Object=true;
            }
            catch (Exception e)
            {
                // transaction is still null when CreateNewDatabase itself fails, and nothing is
                // rolled back then.
                if (transaction != null)
                    transaction.Rollback();
                retVal.Sucess = false;
                retVal.Exception = e;
                System.Diagnostics.EventLog.WriteEntry("SQLDataModelProvider", e.ToString(), System.Diagnostics.EventLogEntryType.Error);
            }
            return retVal;
        }
        

        /// <summary>
        /// Creates the database when master lists none of that name, moves the new master
        /// connection onto it with ChangeDatabase, makes that the provider connection and records
        /// the name in the KEY_SQLDatabase configuration entry. The CREATE DATABASE runs outside
        /// any transaction, since SQL Server does not allow it inside one.
        /// </summary>
        private void CreateNewDatabase(string dbName)
        {
            string strSQL = "";
            try
            {
                string connectionString = SQLDBProviderManager.CreateConnectionString(PortalConfig.Config,"master");
                SqlConnection conn = new SqlConnection(connectionString);
                // The IF NOT EXISTS guard turns the statement into a no-op when the database
                // already exists, so a repeated call does not fail here.
                strSQL = "IF NOT EXISTS (SELECT name FROM master.dbo.sysdatabases WHERE name = N'" + dbName + "') CREATE DATABASE " + dbName;
                conn.Open();
                SqlCommand dbCreate = new SqlCommand(strSQL, conn);
                dbCreate.ExecuteNonQuery();
                conn.ChangeDatabase(dbName);
                this.m_Connection = conn;
                PortalConfig.Config["KEY_SQLDatabase"] = dbName;

            }
            catch (Exception e)
            {
                // The error is rethrown as a new exception whose message carries the SQL text;
                // only the message of the original error is carried over, not its type or stack.
                string message = e.Message + "\nSqlCommand:\n" + strSQL;
                Exception expNew = new Exception(message);
                throw expNew;
            }
        }

        /// <summary>
        /// Creates a new iDataGroup in repository.
        /// </summary>
        public DBProviderReturn<bool> Create(IDataGroup iDataGroup)
        {
            // Wraps the transactional overload in a transaction of its own on the current
            // Connection, so the table and its primary key constraint are committed together or
            // not at all.
            DBProviderReturn<bool> retVal = new DBProviderReturn<bool>();
            // BeginTransaction sits outside the try, so a closed connection throws to the caller
            // instead of coming back in retVal.
            SqlTransaction transaction = this.Connection.BeginTransaction();
            try
            {
                this.Create(iDataGroup, transaction);
                transaction.Commit();
                retVal.Object = true;
                retVal.Sucess = true;

            }
            catch (Exception e)
            {
                transaction.Rollback();
                retVal.Sucess = false;
                retVal.Exception = e;
            }


            return retVal;
        }

        /// <summary>
        /// Issues CREATE TABLE with one definition per model column, built by addColumn in create
        /// mode so NOT NULL and DEFAULT clauses are kept, and then adds the primary key as a
        /// separate ALTER TABLE. Both commands join the caller's transaction.
        /// </summary>
        private void Create(IDataGroup iDataGroup, SqlTransaction transaction)
        {
            string strSQL = "";

            try
            {
                List<string> colStrings = new List<string>();
                foreach (IDGColumn column in iDataGroup.DGColumns)
                {
                    colStrings.Add(this.addColumn(column, false));
                }
                string strCol = String.Empty;
                // With no columns the throw is caught below and rethrown with an empty SQL text,
                // because strSQL has not been set yet.
                if (colStrings.Count != 0)
                {
                    // Joins the definitions with ", " and no trailing comma; for an Int32 not-null
                    // Id and a nullable String Name the list is "Id Int  not null , Name
                    // NVarChar(50) null ".
                    for (int i = 0; i < colStrings.Count - 1; i++)
                    {
                        strCol += colStrings[i] + ", ";
                    }
                    strCol += colStrings[colStrings.Count - 1];
                }
                else
                {
                    throw new Exception("Can't create table with no columns");
                }
                strSQL = "create table " + iDataGroup.Name + "( " + strCol + ")";
                SqlCommand addTableSQL = new SqlCommand(strSQL, Connection, transaction);
                addTableSQL.ExecuteNonQuery();
                // Runs after CREATE TABLE because the constraint needs the table; it shares the
                // transaction, so a failing key also undoes the table.
                this.addPrimaries(iDataGroup, transaction);
            }
            catch (Exception e)
            {
                string message = e.Message + "\nSqlCommand:\n" + strSQL;
                Exception expNew = new Exception(message);
                throw expNew;
            }
        }

        public DBProviderReturn<bool> CreateView(IDataViewGroup dataViewGroup)
        {
            // Same wrapper pattern as Create(IDataGroup): one transaction per call, committed only
            // if the CREATE VIEW succeeds.
            DBProviderReturn<bool> retVal = new DBProviderReturn<bool>();
            SqlTransaction transaction = this.Connection.BeginTransaction();
            try
            {
                this.CreateView(dataViewGroup, transaction);
                transaction.Commit();
                retVal.Object = true;
                retVal.Sucess = true;

            }
            catch (Exception e)
            {
                transaction.Rollback();
                retVal.Sucess = false;
                retVal.Exception = e;
            }


            return retVal;
        }

        /// <summary>
        /// Sends the text from CreateViewCMD; a failure is rethrown with the view SQL in the
        /// message and, unlike the table path, the original error kept as inner exception.
        /// </summary>
        private void CreateView(IDataViewGroup dataViewGroup, SqlTransaction transaction)
        {
            string strSQL = "";
            try
            {
                strSQL = this.CreateViewCMD(dataViewGroup);
                SqlCommand addViewSQL = new SqlCommand(strSQL, Connection, transaction);
                addViewSQL.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                throw new Exception("dataViewGroup:" + strSQL, e);
            }
        }

        /// <summary>
        /// Turns the view's sort map into an ORDER BY clause in the map's enumeration order.
        /// Ascending keys are written bare and Descending keys with DESC; any other SortType value
        /// is left out. For {Name: Ascending, Date: Descending} the result is "ORDER BY Name,Date
        /// DESC"; when nothing qualifies the result is the empty string, which CreateViewCMD reads
        /// as no sorting.
        /// </summary>
        private string getOrderedStatement(IDictionary<string, SortType> sortType)
        {
            string strSQL = "ORDER BY ";
            string SubSql = "";
            foreach (string strDGColumn in sortType.Keys)
            {
                if (sortType[strDGColumn] == SortType.Ascending)
                    SubSql += strDGColumn + ",";

                if (sortType[strDGColumn] == SortType.Descending)
                    SubSql += strDGColumn + " DESC,";
            }
            if (!string.IsNullOrEmpty(SubSql))
            {
                // Cuts the trailing comma; SubSql is non-empty here, so LastIndexOf always finds
                // one.
                SubSql = SubSql.Remove(SubSql.LastIndexOf(","));

                strSQL += SubSql;
            }
            else
                strSQL = "";

            return strSQL;
        }

        /// <summary>
        /// Builds the FROM list and, from the relations, a WHERE clause of equality joins. With
        /// groups A and B and one relation whose child is B.AId and parent A.Id, the result is
        /// "dbo.A, dbo.B where dbo.B.AId = dbo.A.Id". Each group entry is concatenated by its
        /// string form. An empty group collection throws; a null or empty relation collection just
        /// leaves out the WHERE.
        /// </summary>
        private string getStringAtFromClauseInViewQuery(IDataGroupCollection dataGroups, IRelationShipCollection relationships)
        {
            string strSQL = "";
            if (((ICollection)dataGroups).Count != 0)
            {
                for (int i = 0; i < ((ICollection)dataGroups).Count - 1; i++)
                {
                    strSQL = strSQL + ViewTablePrefix + dataGroups[i] + ", ";
                }
                strSQL += ViewTablePrefix + dataGroups[((ICollection)dataGroups).Count - 1];

            }
            else
            {
                throw new Exception("Can't create table with no columns");
            }

            // Several relations are chained with " and ", the last one written without it.
            if (relationships != null && ((ICollection)relationships).Count != 0)
            {
                strSQL += " where ";
                for (int i = 0; i < ((ICollection)relationships).Count - 1; i++)
                {
                    strSQL = strSQL + ViewTablePrefix + relationships[i].ChildDataGroup + "." + relationships[i].ChildDGColumn + " = dbo." + relationships[i].ParentDataGroup + "." + relationships[i].ParentDGColumn + " and ";
                }
                int last = ((ICollection)relationships).Count - 1;
                strSQL = strSQL + ViewTablePrefix + relationships[last].ChildDataGroup + "." + relationships[last].ChildDGColumn + " = dbo." + relationships[last].ParentDataGroup + "." + relationships[last].ParentDGColumn;
            }
            return strSQL;
        }

        /// <summary>
        /// Returns one column definition: name, SqlDbType name, a length for NVarChar, a null or
        /// not null clause and, in create mode, a DEFAULT. update is true for ALTER TABLE ADD and
        /// ALTER COLUMN; a not-null model column is then still written as null, since rows already
        /// in the table have no value for it, and no default is written. In create mode, Title as
        /// String with no length, not null and default x gives "Title NVarChar(50)  not null
        /// default 'x'".
        /// </summary>
        private string addColumn( IDGColumn column, bool update)
        {
            string newQueryPart = column.Name + " ";
            try
            {
                SqlDbType sdt = ColumnTypeToSqlDbType(column.DataType);
                // The enum's name becomes the SQL type text, such as "NVarChar", "Int", "Float",
                // "DateTime" or "Bit"; SQL Server reads type names without regard to case.
                newQueryPart += sdt.ToString();
                //if we are creating varChar or nvarchar, need to specify Length
                if (sdt == SqlDbType.NVarChar)
                {
                    // An empty length becomes 50 and is written back into the model column object
                    // itself, so the caller sees the length afterwards; later code in
                    // ProcessDataGroupColumns relies on this.
                    if (string.IsNullOrEmpty(column.Length))
                        column.Length = "50";
                    newQueryPart += "(" + column.Length + ") ";
                }
                else
                {
                    newQueryPart += " ";
                }
                if (!column.AllowDBNull)
                {
                    if (update) newQueryPart += " null "; else newQueryPart += " not null ";
                }
                else
                {
                    newQueryPart += "null ";
                }
                string val = string.Empty;
                if (!string.IsNullOrEmpty(column.DefaultValue) && !update)
                {
                    // Only the exact strings "int" and "float" leave the default unquoted; every
                    // other type, "Int32" and "Float" included, gets it in single quotes, such as
                    // default '5'.
                    if (column.DataType == "int" || column.DataType == "float")
                    {
                        val = column.DefaultValue;
                    }
                    else
                    {
                        val = "'" + column.DefaultValue + "'";
                    }

                    newQueryPart += "default " + val;
                }


            }
            catch (Exception e)
            {
                throw e;
            }
            return newQueryPart;
        }

        /// <summary>
        /// Collects the columns that are both primary key and not nullable, in model order, and
        /// adds one constraint named PK_&lt;table&gt; over them, such as "alter table T add
        /// CONSTRAINT PK_T primary key (A,B)". A key column that allows nulls is left out of the
        /// constraint, and with no qualifying column no statement runs. The PK_&lt;table&gt; name
        /// matches GetPK, so a later update sees an unchanged key name.
        /// </summary>
        private void addPrimaries(IDataGroup iDataGroup, SqlTransaction transaction)
        {
            try
            {
                List<string> pKeysCollection = new List<string>();
                foreach (IDGColumn column in iDataGroup.DGColumns)
                {

                    if (column.IsPrimaryKey && !column.AllowDBNull)
                    {
                        pKeysCollection.Add(column.Name);
                    }
                }
                if (pKeysCollection.Count != 0)
                {
                    string stringOfKeys = string.Empty;
                    for (int i = 0; i < pKeysCollection.Count - 1; i++)
                    {
                        stringOfKeys += pKeysCollection[i] + ",";
                    }
                    stringOfKeys += pKeysCollection[pKeysCollection.Count - 1];
                    string addKeysSQLstring = "alter table " + iDataGroup.Name + " add CONSTRAINT PK_" + iDataGroup.Name + " primary key ";
                    addKeysSQLstring += "(" + stringOfKeys + ")";
                    SqlCommand addKeysSQL = new SqlCommand(addKeysSQLstring, this.Connection, transaction);
                    addKeysSQL.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public DBProviderReturn<bool> Delete(string dgName)
        {
            throw new Exception("The method or operation is not implemented.");
        }


        public DBProviderReturn<bool> Fetch(IDataGroup iDataGroup, DBCriteria criteria)
        {
            DBProviderReturn<bool> retVal = new DBProviderReturn<bool>();
            for (int i = 0; i < 5; i++)
            {
                iDataGroup.Rows.Add(iDataGroup.NewRow());

            }
            retVal.Sucess = true;
            retVal.Object = true;
            return retVal;
        }

        /// <summary>
        /// Resolves dgName to a data group or view through the portal model service, builds SELECT
        /// * with an optional WHERE from criteria and returns a SafeDataReader. It opens its own
        /// connection from ConnectionString and executes with CommandBehavior.CloseConnection, so
        /// the caller owns the reader and closing it closes that connection; the shared Connection
        /// is not used. On failure the exception comes back wrapped with the SQL text built so far.
        /// </summary>
        public DBProviderReturn<SafeDataReader> ExecuteReader(string dgName, DBCriteria criteria)
        {
            /* Build SQL String from DBCriteria object */
            DBProviderReturn<SafeDataReader> retVal = new DBProviderReturn<SafeDataReader>();
            string cmdText = "";
            try
            {
             // The model service is looked up afresh on every call.
             IPortalModelManagerService portalModelManagerService = (IPortalModelManagerService)oXPortalServices.Services.GetService(typeof(IPortalModelManagerService));
             ServiceReturn<IDataGroup> retDataGroup = new ServiceReturn<IDataGroup>();
             retDataGroup = portalModelManagerService.GetDataGroup(dgName);
             IDataGroup iDataGroup;
             if (retDataGroup.Sucess)
             {
                 iDataGroup = retDataGroup.Object;
                 // A successful lookup with a null object means the name is not a table group, so
                 // the same name is tried as a view group; a failed lookup rethrows the service's
                 // exception, which the catch below wraps.
                 if (iDataGroup == null)
                 {
                     // dataSchema can not tell created object 
                    //is dataGroup or dataViewGroup
                     //That's why first time take as dataGroup
                    // and if it's dataViewGroup go get as dataViewGroup.
                     retDataGroup = portalModelManagerService.GetDataViewGroup(dgName);
                     if (retDataGroup.Sucess)
                     {
                         iDataGroup = retDataGroup.Object;
                     }
                     else
                     {
                         throw retDataGroup.Exception;
                     }
                 }
             }
             else
             {
                 throw retDataGroup.Exception;
             }


             // Neither lookup found the name.
             if (iDataGroup == null)
                 throw new ArgumentException("Unknown data group: " + dgName);

             SqlConnection cn = new SqlConnection(this.ConnectionString);
             cn.Open();

             // The table name comes from the resolved group, not straight from dgName.
             cmdText = "SELECT * FROM " + iDataGroup.Name;
             SqlCommand cmd = new SqlCommand();

                // Criteria items become one WHERE clause in collection order, each comparing a
                // column with a parameter, and every item must name a model column.
                if (criteria != null)
                    if (criteria.DBCriteriaItemsCollection.Count > 0)
                    {
                        /* Build  WHERE */
                        cmdText += " where  ";
                        // needParentheses is set when an item after the first opens a group and
                        // alreadyAdded when one closes with " ) AND " or " ) OR "; a single " ) "
                        // is appended at the end only if a group was opened and no closing
                        // operator was seen. A with no operator, B with " AND ( " and C with " OR
                        // " give "where A =@A AND ( B=@B OR C=@C )", spacing aside.
                        bool needParentheses = false;
                        bool alreadyAdded = false;
                        int currentHandlered = 0;
                        foreach (DBCriteriaItem item in criteria.DBCriteriaItemsCollection)
                        {
                            DBCriteriaItem currentTCItem = item;
                            // A column name not in the model throws before any text is added, so
                            // only model column names reach the SQL text.
                            IDGColumn criteriaColumn = iDataGroup.DGColumns[item.ColumnName];
                            if (criteriaColumn == null)
                                throw new ArgumentException("Unknown column in criteria: " + item.ColumnName);
                            // Parameter names start as @<column> and get a numeric suffix when the
                            // same column appears again; see CheckParametar.
                            string currentColValue = CheckParametar(cmd, "@" + criteriaColumn.Name,1);
                            string currentValueOperator = currentTCItem.ValueOperator;
                            // The value is always passed in its string form; the parameter's
                            // SqlDbType, set below from the column type, decides how ADO.NET
                            // converts it on execution.
                            object currentValue = currentTCItem.Value.ToString();
                            string currentColName = criteriaColumn.Name;
                            // BeginWith becomes a LIKE with a trailing wildcard, so value "Ab"
                            // becomes "Ab%".
                            if (currentValueOperator.Trim() == " BeginWith ".Trim())
                            {
                                currentValueOperator = " LIKE ";
                                currentValue = string.Format("{0}%", currentValue);
                                currentColName = criteriaColumn.Name;
                            }
                            else if (currentValueOperator.Trim() == " PartOf ".Trim())
                            {
                                // PartOf calls dbo.fn_BeginWith on the column and a second
                                // NVarChar parameter holding the raw value, and compares the
                                // result with a Bit parameter set to true; for column Name this
                                // gives "dbo.fn_BeginWith(Name,@NamePartOf)=@Name".
                                string partOfParm = CheckParametar(cmd, currentColValue + "PartOf", 1);
                                cmd.Parameters.Add(partOfParm, SqlDbType.NVarChar).Value = (string)currentValue;
                                currentColName = string.Format("dbo.fn_BeginWith({0},{1})", criteriaColumn.Name, partOfParm);
                                currentValue = bool.Parse("True");
                                currentValueOperator = "=";
                            }
                            // Both operators are checked against a short word list before any text
                            // is added, so one item with any other operator fails the whole call.
                            CheckCriteriaOperator(currentTCItem.Operator);
                            CheckCriteriaValueOperator(currentValueOperator);
                            // The first item has nothing to join with, so its Operator is written
                            // only when it is exactly " ( "; any other first operator is dropped.
                            if (currentHandlered == 0)
                            {
                                if (item.Operator == " ( ")
                                {
                                    cmdText += string.Format("{0} {1}{2}{3} ", currentTCItem.Operator, currentColName, currentValueOperator, currentColValue);
                                }
                                else
                                {

                                    cmdText += string.Format("{0} {1}{2} ", currentColName, currentValueOperator, currentColValue);

                                }

                            }
                            else
                            {
                                cmdText += string.Format("{0} {1}{2}{3} ", currentTCItem.Operator, currentColName, currentValueOperator, currentColValue);
                                switch (item.Operator)
                                {
                                    case " AND ( ":
                                    case " ) AND ( ":
                                    case " ) OR ( ":
                                    case " OR ( ":
                                    case " ( ":
                                        needParentheses = true;
                                        break;
                                }
                                switch (item.Operator)
                                {
                                    case " ) AND ":
                                    case " ) OR ":
                                        alreadyAdded = true;
                                        break;
                                }
                            }
                            currentHandlered++;
                            // The type follows the column through ColumnDataType.GetSqlDbType;
                            // PartOf is tested on the original ValueOperator, because
                            // currentValueOperator has been rewritten to "=" by now, and switches
                            // the type to Bit for the true value.
                            SqlDbType sqlType = ColumnDataType.GetSqlDbType(criteriaColumn.DataType);
                            if (currentTCItem.ValueOperator.Trim() == " PartOf ".Trim()) sqlType = SqlDbType.Bit;
                            cmd.Parameters.Add(currentColValue, sqlType).Value = currentValue;
                        }

                        if (needParentheses && !alreadyAdded) cmdText += " ) ";
                    }
                    cmd.CommandText = cmdText;
                    cmd.Connection = cn;
                    // Sucess is set before ExecuteReader; if execution throws, the catch sets it
                    // back to false.
                    retVal.Sucess = true;
                    retVal.Object = new SafeDataReader(cmd.ExecuteReader(CommandBehavior.CloseConnection));

            }
            catch (Exception e)
            {
                retVal.Exception = new Exception("SQL: " + cmdText, e);
                retVal.Sucess = false;
            }
            return retVal;

        }


        private string CheckParametar(SqlCommand cmd, string parm, int i)
        {
            if (cmd.Parameters.Contains(parm))
            {
                parm = parm + i.ToString();
                return  CheckParametar(cmd,parm,i=i+1);
            }
            else return parm;
        }

        /// <summary>
        /// Accepts null or empty, or any text whose words, once parentheses are turned into spaces,
        /// are only AND, OR or NOT in any case; " ) AND ( " passes and " XOR " throws
        /// ArgumentException.
        /// </summary>
        private static void CheckCriteriaOperator(string op)
        {
            if (string.IsNullOrEmpty(op)) return;
            foreach (string token in op.Replace("(", " ").Replace(")", " ").Split((char[])null, StringSplitOptions.RemoveEmptyEntries))
            {
                string word = token.ToUpperInvariant();
                if (word != "AND" && word != "OR" && word != "NOT")
                    throw new ArgumentException("Invalid criteria operator: " + op);
            }
        }

        /// <summary>
        /// Accepts text made only of =, &lt;, &gt; and ! (such as "=", "&gt;=", "&lt;&gt;" or "!=")
        /// or words that are all LIKE or NOT (such as " LIKE " or "NOT LIKE"). Null, empty or blank
        /// text, and text mixing the two forms such as "NOT =", throws ArgumentException.
        /// </summary>
        private static void CheckCriteriaValueOperator(string op)
        {
            string trimmed = op == null ? string.Empty : op.Trim();
            if (trimmed.Length > 0 && trimmed.Trim('=', '<', '>', '!').Length == 0) return;
            string[] tokens = trimmed.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (tokens.Length == 0)
                throw new ArgumentException("Invalid criteria value operator: " + op);
            foreach (string token in tokens)
            {
                string word = token.ToUpperInvariant();
                if (word != "LIKE" && word != "NOT")
                    throw new ArgumentException("Invalid criteria value operator: " + op);
            }
        }

        public DBProviderReturn<bool> Insert(IDGRow iDGRow)
        {
            DBProviderReturn<bool> retVal = new DBProviderReturn<bool>();
           
            try
            {
                // For tblPerson, FullName is filled from FirstName and LastName before values are
                // read, so the derived value is part of the insert.
                CheckForPersonTable(iDGRow);
                //insertSQLstring is the string with information to add
                string insertSQLstring = "";
                //tableString is the string with info about the IDGRow
                insertSQLstring = "INSERT INTO " + iDGRow.iDataGroup.Name + " ";
                string tableString = "( ";
                foreach (IDGColumn column in iDGRow.iDataGroup.DGColumns)
                {
                    tableString += column.Name;
                    tableString += ",";
                }
                tableString = tableString.Remove(tableString.LastIndexOf(','));
                tableString += ")";
                insertSQLstring += tableString;
                // insert values
                insertSQLstring += " VALUES ";
                string valueString = "( ";
                foreach (IDGColumn column in iDGRow.iDataGroup.DGColumns)
                {
                    valueString += "@" + column.Name;
                    valueString += ",";
                }
                valueString = valueString.Remove(valueString.LastIndexOf(','));
                insertSQLstring += valueString + ")";

                SqlCommand insertSQL = new SqlCommand(insertSQLstring, this.Connection);
                foreach (IDGColumn column in iDGRow.iDataGroup.DGColumns)
                {
                    string columnName = "@" + column.Name;

                    SqlDbType thisColumnSqlType = ColumnDataType.GetSqlDbType(column.DataType);
                    object value = iDGRow.Item(column.Name).Value;

                    insertSQL.Parameters.Add(columnName, thisColumnSqlType).Value = value;

                }
                insertSQL.ExecuteNonQuery();
                retVal.Sucess = true;
                retVal.Object = true;
            }
            catch (Exception e)
            {
                retVal.Sucess = false;
                retVal.Exception = e;
            }
            return retVal;
        }
        /// <summary>
        /// Maps model type names to SQL types. FileType and ImageType share NVarChar with String,
        /// and any name not listed, lower-case "int" and "float" included, falls back to NVarChar.
        /// addColumn, CompareColumns, Update and both Delete overloads use this mapping, while
        /// Insert, the criteria code, GetRow and the key ALTER COLUMN in ProcessDataGroupColumns
        /// use ColumnDataType.GetSqlDbType.
        /// </summary>
        private System.Data.SqlDbType ColumnTypeToSqlDbType(string strType)
        {
            System.Data.SqlDbType dbType = System.Data.SqlDbType.NVarChar;
            switch (strType)
            {
                case "String":
                    dbType = System.Data.SqlDbType.NVarChar;
                    break;
                case "Int32":
                    dbType = System.Data.SqlDbType.Int;
                    break;
                case "Float":
                    dbType = System.Data.SqlDbType.Float;
                    break;
                case "DateTime":
                    dbType = System.Data.SqlDbType.DateTime;
                    break;
                case "ImageType":
                    dbType = System.Data.SqlDbType.NVarChar;
                    break;
                case "Boolean":
                    dbType = System.Data.SqlDbType.Bit;
                    break;
                case "bool":
                    dbType = System.Data.SqlDbType.Bit;
                    break;
                case "FileType":
                    dbType = System.Data.SqlDbType.NVarChar;
                    break;

                default:
                    break;

            }
            return dbType;
        }
        public DBProviderReturn<bool> Update(IDGRow iDGRow)
        {
            // Key columns appear in both SET and WHERE with the same parameter, so the row is
            // found by its current key values and the key is written back unchanged. With no key
            // column the statement ends in " where " and execution fails into retVal.
            DBProviderReturn<bool> retVal = new DBProviderReturn<bool>();
            try
            {
                // The WHERE clause matches every column marked as a primary key. Every column, the
                // key included, is written back from the row.
                string SQLString = "update " + iDGRow.iDataGroup.Name + " set ";
                string columnString = "";
                foreach (IDGColumn column in iDGRow.iDataGroup.DGColumns)
                {
                    columnString += column.Name + " = @" + column.Name;
                    columnString += ",";
                }
                columnString = columnString.Remove(columnString.LastIndexOf(','));
                SQLString += columnString;
                SQLString += " where ";
                string idString = "";
                foreach (IDGColumn column in iDGRow.iDataGroup.DGColumns)
                {
                    if (column.IsPrimaryKey)
                    {
                        // The first key is written bare and later ones are joined with " and ", so
                        // no trailing connector needs trimming.
                        idString += (idString == "" ? "" : " and ") + column.Name + " = @" + column.Name;
                    }

                }
                SQLString += idString;
                SqlCommand updateSQL = new SqlCommand(SQLString, Connection);
                foreach (IDGColumn column in iDGRow.iDataGroup.DGColumns)
                {
                    SqlDbType columnType = this.ColumnTypeToSqlDbType(column.DataType);
                    updateSQL.Parameters.Add("@" + column.Name, columnType).Value = iDGRow.Item(column.Name).Value;

                }

                updateSQL.ExecuteNonQuery();
                retVal.Sucess = true;
                retVal.Object = true;
            }
            catch (Exception e)
            {
                retVal.Exception = e;
                retVal.Sucess = false;
            }
            return retVal;
        }
        /// <summary>
        /// Deletes by explicit key values: each dictionary key is a column name and each value the
        /// value to match. Conditions are joined with " and " and the trailing connector cut off;
        /// an empty dictionary makes LastIndexOf return -1 and Remove throw, ending in a failed
        /// retVal. Each value is bound in its string form with the type from ColumnTypeToSqlDbType.
        /// </summary>
        public DBProviderReturn<bool> Delete(IDictionary<object,object> pks, IDataGroup  iDataGroup)
        {
            DBProviderReturn<bool> retVal = new DBProviderReturn<bool>();
            try
            {
                string SQLString = "delete from " + iDataGroup.Name + " where ";
                string idString = "";
               IDGColumnCollection columns = iDataGroup.DGColumns;
               foreach (object key in pks.Keys)
               {
                    idString += key.ToString() + " = @" + key.ToString() + " and ";
               }
               idString = idString.Remove(idString.LastIndexOf("and "));
               SQLString += idString;
                SqlCommand deleteSQL = new SqlCommand(SQLString, Connection);
                IDGColumn column = new DGColumn();
                foreach (object key in pks.Keys)
                {
                    column = iDataGroup.DGColumns[key.ToString()];
                    SqlDbType columnType = this.ColumnTypeToSqlDbType(column.DataType);
                    // The value is fetched back with column.Name as the key, so the dictionary's
                    // keys are expected to be those name strings.
                    deleteSQL.Parameters.Add("@" + column.Name, columnType).Value = pks[column.Name].ToString();
                }
                deleteSQL.ExecuteNonQuery();
                retVal.Sucess = true;
                retVal.Object = true;
            }
            catch (Exception e)
            {
                retVal.Sucess = false;
                retVal.Exception = e;

            }
            return retVal;
        }

        /// <summary>
        /// Deletes the row whose primary key columns match the row's current values, on the shared
        /// Connection without a transaction. With no key column LastIndexOf finds no "and ", Remove
        /// throws, and the delete fails into retVal.
        /// </summary>
        public DBProviderReturn<bool> Delete(IDGRow iDGRow)
        {
            DBProviderReturn<bool> retVal = new DBProviderReturn<bool>();
            try
            {
                string SQLString = "delete from " + iDGRow.iDataGroup + " where ";
                string idString = "";
                foreach (IDGColumn column in iDGRow.iDataGroup.DGColumns)
                {
                    if (column.IsPrimaryKey)
                    {
                        idString += column.Name + " = @" + column.Name + " and ";
                    }

                }
                idString = idString.Remove(idString.LastIndexOf("and "));
                SQLString += idString;
                SqlCommand deleteSQL = new SqlCommand(SQLString, Connection);
                foreach (IDGColumn column in iDGRow.iDataGroup.DGColumns)
                {
                    if (column.IsPrimaryKey)
                    {
                        SqlDbType columnType = this.ColumnTypeToSqlDbType(column.DataType);
                        deleteSQL.Parameters.Add("@" + column.Name, columnType).Value = iDGRow.Item(column.Name).Value;
                    }

                }
                deleteSQL.ExecuteNonQuery();
                retVal.Sucess = true;
                retVal.Object = true;
            }
            catch (Exception e)
            {
                retVal.Sucess = false;
                retVal.Exception = e;

            }
            return retVal;
        }

        #region IRelationShipMembers

        public DBProviderReturn<bool> Create(IRelationShip relationship)
        {
            // One transaction per call around the foreign key statement.
            DBProviderReturn<bool> retVal = new DBProviderReturn<bool>();
            SqlTransaction transaction = this.Connection.BeginTransaction();
            try
            {
                this.Create(relationship, transaction);
                transaction.Commit();
                retVal.Sucess = true;
                retVal.Object = true;
            }
            catch (Exception e)
            {
                transaction.Rollback();
                retVal.Sucess = false;
                retVal.Exception = e;
            }
            return retVal;
        }

        /// <summary>
        /// Adds a foreign key on the child table that points at the parent column; for name FK_B_A,
        /// child B.AId and parent A.Id the text is "alter table B add constraint FK_B_A foreign key
        /// (AId) references A (Id)". SQL Server accepts it only if the parent column carries a
        /// primary key or unique constraint.
        /// </summary>
        private void Create(IRelationShip relationship, SqlTransaction transaction)
        {
            try
            {
                string fkName = relationship.Name;
                string spDataGroupName = relationship.ParentDataGroup;
                string spDGColumnName = relationship.ParentDGColumn;
                string cpDataGroupName = relationship.ChildDataGroup;
                string cpDGColumnName = relationship.ChildDGColumn;
                string SqlString = "alter table " + cpDataGroupName + " add constraint " + fkName + " foreign key (" + cpDGColumnName + ") references " + spDataGroupName + " (" + spDGColumnName + ")";
                SqlCommand addFKSQL = new SqlCommand(SqlString, Connection, transaction);
                addFKSQL.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public DBProviderReturn<bool> Delete(IRelationShip relationship)
        {
            // Same one-transaction wrapper as Create(IRelationShip).
            DBProviderReturn<bool> retVal = new DBProviderReturn<bool>();
            SqlTransaction transaction = this.Connection.BeginTransaction();
            try
            {
                this.Delete(relationship, transaction);
                transaction.Commit();
                retVal.Sucess = true;
                retVal.Object = true;
            }
            catch (Exception e)
            {
                transaction.Rollback();
                retVal.Sucess = false;
                retVal.Exception = e;
            }
            return retVal;
        }

        /// <summary>
        /// Drops the constraint by name from the child table, which is where Create puts it.
        /// </summary>
        private void Delete(IRelationShip relationship, SqlTransaction transaction)
        {
            try
            {
                string strSQL = "alter table " + relationship.ChildDataGroup + " drop constraint " + relationship.Name;
                SqlCommand dropFKSQL = new SqlCommand(strSQL, Connection, transaction);
                dropFKSQL.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        #endregion


        /// <summary>
        /// Same lookup and WHERE building as ExecuteReader, but the query runs on the shared
        /// Connection and the result is loaded into a DataTable with SqlDataAdapter.Fill, so
        /// nothing stays open for the caller. A change to the criteria rules has to be made in both
        /// methods to keep them in step.
        /// </summary>
        public DBProviderReturn<DataTable> GetDataTable(string iDataGroupName, DBCriteria criteria)
        {
            DBProviderReturn<DataTable> retVal = new DBProviderReturn<DataTable>();
            DataTable retDataTable = null;
            string cmdText = "";
            try
            {
                // This first text only serves the error message if the lookup below throws; it is
                // rebuilt from the resolved group's name.
                cmdText = "select * from " + iDataGroupName;
                SqlCommand cmd = new SqlCommand();

                IPortalModelManagerService portalModelManagerService = (IPortalModelManagerService)oXPortalServices.Services.GetService(typeof(IPortalModelManagerService));
                ServiceReturn<IDataGroup> retDataGroup = new ServiceReturn<IDataGroup>();
                retDataGroup = portalModelManagerService.GetDataGroup(iDataGroupName);
                IDataGroup iDataGroup;
                if (retDataGroup.Sucess)
                {
                    iDataGroup = retDataGroup.Object;
                    if (iDataGroup == null)
                    {
                        // dataSchema can not tell created object 
                        //is dataGroup or dataViewGroup
                        //That's why first time take as dataGroup
                        // and if it's dataViewGroup go get as dataViewGroup.
                        retDataGroup = portalModelManagerService.GetDataViewGroup(iDataGroupName);
                        if (retDataGroup.Sucess)
                        {
                            iDataGroup = retDataGroup.Object;
                        }
                        else
                        {
                            throw retDataGroup.Exception;
                        }
                    }
                }
                else
                {
                    throw retDataGroup.Exception;
                }

                if (iDataGroup == null)
                    throw new ArgumentException("Unknown data group: " + iDataGroupName);
                cmdText = "select * from " + iDataGroup.Name;

                if (criteria != null)
                    if (criteria.DBCriteriaItemsCollection.Count > 0)
                    {
                        /* Build  WHERE */
                        cmdText += " where  ";
                        bool needParentheses = false;
                        bool alreadyAdded = false;
                        int currentHandlered = 0;
                        foreach (DBCriteriaItem item in criteria.DBCriteriaItemsCollection)
                        {
                            DBCriteriaItem currentTCItem = item;
                            IDGColumn criteriaColumn = iDataGroup.DGColumns[item.ColumnName];
                            if (criteriaColumn == null)
                                throw new ArgumentException("Unknown column in criteria: " + item.ColumnName);
                            string currentColValue = CheckParametar(cmd, "@" + criteriaColumn.Name, 1);
                            string currentValueOperator = currentTCItem.ValueOperator;
                            object currentValue = currentTCItem.Value.ToString();
                            string currentColName = criteriaColumn.Name;
                            if (currentValueOperator.Trim() == " BeginWith ".Trim())
                            {
                                currentValueOperator = " LIKE ";
                                currentValue = string.Format("{0}%", currentValue);
                                currentColName = criteriaColumn.Name;
                            }
                            else if (currentValueOperator.Trim() == " PartOf ".Trim())
                            {
                                string partOfParm = CheckParametar(cmd, currentColValue + "PartOf", 1);
                                cmd.Parameters.Add(partOfParm, SqlDbType.NVarChar).Value = (string)currentValue;
                                currentColName = string.Format("dbo.fn_BeginWith({0},{1})", criteriaColumn.Name, partOfParm);
                                currentValue = bool.Parse("True");
                                currentValueOperator = "=";
                            }
                            CheckCriteriaOperator(currentTCItem.Operator);
                            CheckCriteriaValueOperator(currentValueOperator);
                            if (currentHandlered == 0)
                            {
                                if (item.Operator == " ( ")
                                {
                                    cmdText += string.Format("{0} {1}{2}{3} ", currentTCItem.Operator, currentColName, currentValueOperator, currentColValue);
                                }
                                else
                                {

                                    cmdText += string.Format("{0} {1}{2} ", currentColName, currentValueOperator, currentColValue);

                                }

                            }
                            else
                            {
                                cmdText += string.Format("{0} {1}{2}{3} ", currentTCItem.Operator, currentColName, currentValueOperator, currentColValue);
                                switch (item.Operator)
                                {
                                    case " AND ( ":
                                    case " ) AND ( ":
                                    case " ) OR ( ":
                                    case " OR ( ":
                                    case " ( ":
                                        needParentheses = true;
                                        break;
                                }
                                switch (item.Operator)
                                {
                                    case " ) AND ":
                                    case " ) OR ":
                                        alreadyAdded = true;
                                        break;
                                }
                            }
                            currentHandlered++;
                            SqlDbType sqlType = ColumnDataType.GetSqlDbType(criteriaColumn.DataType);
                            if (currentTCItem.ValueOperator.Trim() == " PartOf ".Trim()) sqlType = SqlDbType.Bit;
                            cmd.Parameters.Add(currentColValue, sqlType).Value = currentValue;
                        }

                        if (needParentheses && !alreadyAdded) cmdText += " ) ";
                    }

                cmd.CommandText = cmdText;
                cmd.Connection = this.Connection;
                retDataTable = new DataTable();
                SqlDataAdapter sda = new SqlDataAdapter();
                sda.SelectCommand = cmd;
                // Fill loads every matching row into memory at once.
                sda.Fill(retDataTable);
                List<DataColumn> PKeyCol = new List<DataColumn>();
                foreach (IDGColumn col in iDataGroup.PKColumns)
                {
                    if (col.IsPrimaryKey)
                    {
                        PKeyCol.Add(retDataTable.Columns[col.Name]);
                    }
                }
                retVal.Object = retDataTable;
                retVal.Sucess = true;

            }
            catch (Exception e)
            {
                retVal.Exception = new Exception("SQL: " + cmdText, e);
                retVal.Sucess = false;
            }
            return retVal;
        }

        /// <summary>
        /// Reads one row by primary key. primaryKey holds one value per key column, in the order
        /// the key columns appear in DGColumns. For a view group with a LeadingDataGroup, the key
        /// columns and the returned row come from that leading table's definition while the SELECT
        /// still names the view, whose select list includes the leading table's columns through the
        /// "dbo.&lt;lead&gt;.*" that CreateViewCMD adds.
        /// </summary>
        public DBProviderReturn<IDGRow> GetRow(string dataGroup, object[] primaryKey)
        {
            DBProviderReturn<IDGRow> retVal = new DBProviderReturn<IDGRow>();
            SafeDataReader sdr = null;
            try
            {
                IPortalModelManagerService portalModelManagerService = (IPortalModelManagerService)oXPortalServices.Services.GetService(typeof(IPortalModelManagerService));
                ServiceReturn<IDataGroup> retDataGroup = new ServiceReturn<IDataGroup>();
                IDataGroup iDataGroup = new DataGroup();
                retDataGroup = portalModelManagerService.GetDataGroup(dataGroup);
                if (retDataGroup.Sucess)
                {
                    iDataGroup = retDataGroup.Object;
                    if (iDataGroup == null)
                    {
                        // A name that is not a table group is looked up as a view; its leading
                        // data group, if any, then supplies the column definitions.
                        retDataGroup = portalModelManagerService.GetDataViewGroup(dataGroup);
                        if (retDataGroup.Sucess)
                        {
                            iDataGroup = retDataGroup.Object;
                            {

                                if (iDataGroup is IDataViewGroup && !string.IsNullOrEmpty(((IDataViewGroup)iDataGroup).LeadingDataGroup))
                                {
                                    retDataGroup = portalModelManagerService.GetDataGroup(((IDataViewGroup)iDataGroup).LeadingDataGroup);
                                    iDataGroup = retDataGroup.Object;
                                }
                            }

                        }
                        else
                        {
                            throw retDataGroup.Exception;
                        }
                    }
                }
                else
                {
                    throw retDataGroup.Exception;
                }
                string cmdText = "select * from " + dataGroup + " where ";
                IDGColumn column;

                // One condition per key column, giving "select * from T where A=@A and B=@B" for
                // keys A and B.
                foreach (IDGColumn col in iDataGroup.DGColumns)
                {
                    column = col;

                    if (column.IsPrimaryKey)
                    {
                        cmdText += column.Name + "=@" + column.Name + " and ";
                    }
                }

                // Trims the last " and "; with no key column LastIndexOf gives -1, Remove throws,
                // and the failure comes back in retVal.
                cmdText = cmdText.Remove(cmdText.LastIndexOf(" and "));
                SqlCommand selectCMD = new SqlCommand(cmdText, Connection);

                int i = 0;
                foreach (IDGColumn col in iDataGroup.DGColumns)
                {
                    column = col;
                    if (column.IsPrimaryKey)
                    {
                        SqlDbType dbType = ColumnDataType.GetSqlDbType(column.DataType);
                        // primaryKey is read in key-column order; fewer values than key columns
                        // throws IndexOutOfRangeException, which ends in retVal.
                        selectCMD.Parameters.Add("@" + column.Name, dbType).Value = primaryKey[i];
                        i++;
                    }
                }

                sdr = new SafeDataReader(selectCMD.ExecuteReader());
                sdr.Read();
                IDGRow retRow = iDataGroup.NewRow();
                foreach (IDGColumn col in iDataGroup.DGColumns)
                {
                    column = col;
                    retRow.Item(column).Value = sdr.GetValue(column.Name);

                }
                retVal.Object = retRow;
                retVal.Sucess = true;

            }
            catch (Exception e)
            {
                retVal.Exception = e;
                retVal.Sucess = false;
            }
            finally
            {
                // The reader is closed in every case, so the shared Connection is free for its
                // next command.
                if (sdr != null)
                {
                    sdr.Close();
                    sdr.Dispose();
                    sdr = null;
                }
            }
            return retVal;
        }


        /// <summary>
        /// Brings an existing database in line with the model. It connects straight to the model's
        /// database, reads the live schema through SQLQuery to build drop and add statements, and
        /// only then opens a serializable transaction to run them. All drops run before all adds,
        /// then the post-update scripts; any failure rolls everything back and the error message
        /// names the statement that failed.
        /// </summary>
        private DBProviderReturn<bool> UpdateDatabase(IPortalDataModel iDatabaseSchema)
        {
            DBProviderReturn<bool> retVal = new DBProviderReturn<bool>();


            SqlTransaction transaction = null;
            string currentCmd = "";
            try
            {

                //Need another connection for database works.
                string connectionString = SQLDBProviderManager.CreateConnectionString(PortalConfig.Config, iDatabaseSchema.Name);


                SqlConnection conn = new SqlConnection(connectionString);
                // m_ConnectionString is set together with m_Connection; the create path sets only
                // the connection.
                this.m_ConnectionString = connectionString;
                conn.Open();
                this.m_Connection = conn;
                // The database name goes into the KEY_SQLDatabase configuration entry, as
                // CreateNewDatabase does on the create path.
                PortalConfig.Config["KEY_SQLDatabase"] = iDatabaseSchema.Name;
                // START Processing after here

                List<string> addTablesCMD = new List<string>();
                List<string> removeTablesCMD = new List<string>();

                List<string> addColumnCMD = new List<string>();
                List<string> removeColumnCMD = new List<string>();

                List<string> addPKCMD = new List<string>();
                List<string> dropPKCMD = new List<string>();

                List<string> addFKCMD = new List<string>();
                List<string> dropFKCMD = new List<string>();


                //First process current Tables from data model
                ProcessDataGroups(iDatabaseSchema, addTablesCMD, removeTablesCMD, addColumnCMD, removeColumnCMD);
                // Key lists are built from the live database and the model apart from the table
                // and column lists; only the execution order below ties them together.
                ProcessPKKeys(iDatabaseSchema, addPKCMD, dropPKCMD);
                ProcessFKKeys(iDatabaseSchema, addFKCMD, dropFKCMD);


                List<string> deleteCMD = new List<string>();
                // Every view in the database is dropped first and every model view recreated at
                // the end, so views are never compared and always see the final tables.
                this.DeleateAllViews(iDatabaseSchema, deleteCMD);


                // Drop order is views, foreign keys, which would block dropping the keys they
                // reference, primary keys, which would block dropping their columns, then columns
                // and last tables.
                foreach (string cmd in dropFKCMD)
                    deleteCMD.Add(cmd);
                foreach (string cmd in dropPKCMD)
                    deleteCMD.Add(cmd);
                foreach (string cmd in removeColumnCMD)
                    deleteCMD.Add(cmd);
                foreach (string cmd in removeTablesCMD)
                    deleteCMD.Add(cmd);

                //Add commands in the correct order (for create new tables with relations from other, create tables, columns, PK, FK)
                List<string> addCMD = new List<string>();
                foreach (string cmd in addTablesCMD)
                    addCMD.Add(cmd);
                foreach (string cmd in addColumnCMD)
                    addCMD.Add(cmd);
                foreach (string cmd in addPKCMD)
                    addCMD.Add(cmd);
                foreach (string cmd in addFKCMD)
                    addCMD.Add(cmd);


                // Views go last so their SELECT text finds every new table and column.
                AddAllViews(iDatabaseSchema, addCMD);



                // The schema was read before this point, outside the transaction; the Serializable
                // level applies while the prepared statements run.
                transaction = Connection.BeginTransaction(IsolationLevel.Serializable);


                foreach (string cmd in deleteCMD)
                {
                    // currentCmd holds the statement in flight so the catch can report it; it is
                    // cleared between the two phases.
                    currentCmd = cmd;
                    SqlCommand stt = new SqlCommand(cmd, Connection, transaction);
                    stt.ExecuteNonQuery();
                }
                currentCmd = "";


                foreach (string cmd in addCMD)
                {
                    currentCmd = cmd;
                    SqlCommand stt = new SqlCommand(cmd, Connection, transaction);
                    stt.ExecuteNonQuery();
                }



                // PostUpdate sets currentCmd to each script's text as it runs, so a failing script
                // is reported the same way.
                this.PostUpdate(transaction, Connection, out currentCmd);


                transaction.Commit();

                retVal.Sucess = true;
                retVal.Object = true;

            }
            catch (Exception e)
            {

                if (transaction != null)
                    transaction.Rollback();

                retVal.Sucess = false;
                retVal.Exception = new Exception("Command: " + currentCmd, e);
            }
            finally
            {
                if (transaction != null)
                {
                    transaction.Dispose();
                    transaction = null;
                }
            }



            return retVal;

        }

        private void Connection_InfoMessage(object sender, SqlInfoMessageEventArgs e)
        {

        }

        /// <summary>
        /// Processes  difference between tables in inventory dtabase and data model
        /// </summary>
        /// <param name="iDataModel"></param>
        /// <param name="addTables">Tables to create</param>
        /// <param name="removeTable">tables to drop</param>
        private void ProcessDataGroups(IPortalDataModel iDataModel, List<string> addTables, List<string> removeTable, List<string> addColumn, List<string> removeColumn)
        {
            //getting all table from database
            List<string> removeTableNames = SQLQuery.GetTableNames(Connection, "");
            //making a copy of datagroup collection from the datamodel
            List<IDataGroup> dataGroups = new List<IDataGroup>(iDataModel.DataGroups);
            if (iDataModel.ExternalDataGroups != null)
                dataGroups.AddRange(iDataModel.ExternalDataGroups.DataGroups);
            // Each pass takes the first remaining item and removes it, so the loop ends once every
            // data group has been looked at. External groups never get a table, and one of this
            // database ("<database>..<table>") keeps its table from the drop list.
            while (dataGroups.Count > 0) //testing while because we remove from colection if it exists
            {
                IDataGroup iDataGroup = dataGroups[0];

                if (iDataGroup.IsExternal)
                {
                    // For model name Shop, an external group named Shop..Orders removes Orders
                    // from the drop list; an external group naming another database changes
                    // nothing.
                    if (removeTableNames != null && iDataGroup.Name.StartsWith(iDataModel.Name + ".."))
                        removeTableNames.Remove(iDataGroup.Name.Substring(iDataModel.Name.Length + 2));
                    dataGroups.Remove(iDataGroup);//no need to take care of it
                    continue;
                }
                // When the database reports no tables, every remaining model group gets a CREATE
                // TABLE.
                if (removeTableNames != null && removeTableNames.Count > 0)
                {
                    bool exists = false;
                    string existingName = "";
                    //search current datagroup name in data base and if exist compare existing table elements
                    foreach (string name in removeTableNames)
                    {
                        if (name == iDataGroup.Name)
                        {
                            exists = true;
                            existingName = name;
                            break;
                        }

                    }
                    if (!exists)//table not exists in database, then create it
                    {

                        // A model group with no matching table gets a full CREATE TABLE; its
                        // primary key comes separately from ProcessPKKeys.
                        addTables.Add(this.CreateAddTableString(iDataGroup));

                    }
                    else// yes , you must process difference between columns and delete from list
                    {
                        // For an existing table the columns are compared and its name leaves the
                        // drop list, so the table survives.
                        this.ProcessDataGroupColumns(iDataGroup, addColumn, removeColumn,iDataModel.Name);
                        dataGroups.Remove(iDataGroup);
                        removeTableNames.Remove(iDataGroup.Name);
                    }

                }
                else// we need to append all but first remove from waiting list
                {
                    addTables.Add(this.CreateAddTableString(iDataGroup));
                }
                dataGroups.Remove(iDataGroup);
            }
            //need to kill rest tables
            if (removeTableNames != null && removeTableNames.Count > 0)
            {
                // Names still listed match no model group and are dropped; the existence test
                // inside each statement lets it run even when the table is already gone.
                foreach (string name in removeTableNames)
                {
                    if (name == "dtproperties") continue;//skip microsoft table !!!!!!!!
                    string dropTableCMDstring = "if exists (select * from dbo.sysobjects where id = object_id(N'[" +
                    name + "]') and OBJECTPROPERTY(id, N'IsUserTable') = 1) drop table [" + name + "]";
                    removeTable.Add(dropTableCMDstring);
                }
            }

        }

        /// <summary>
        /// Compares one existing table's columns with the model by name. A model column missing
        /// from the table is added in update mode, nullable and without a default, and a key column
        /// then gets an extra ALTER COLUMN to not null so the primary key can be built on it later.
        /// A column found on both sides goes to CompareColumns, and a table column the model no
        /// longer has is dropped.
        /// </summary>
        private void ProcessDataGroupColumns(IDataGroup iDataGroup, List<string> addColumnCMD, List<string> removeColumnCMD, string databaseName)
        {
            //Getting all columns from database
            List<IDGColumn> removedColummns = SQLQuery.GetTableColumns(Connection, databaseName, iDataGroup.Name);
            // The model's columns are copied so the loop can remove items without touching the
            // model; the database list is consumed the same way.
            List<IDGColumn> addedColumns = new List<IDGColumn>(iDataGroup.DGColumns);
            while (addedColumns.Count > 0)
            {
                IDGColumn addCol = addedColumns[0];
                IDGColumn existingCol = null;
                foreach (IDGColumn col in removedColummns)
                {
                    if (col.Name == addCol.Name)
                    {
                        existingCol = col;
                        break;
                    }
                }
                if (existingCol == null)
                {
                    //create cmd and add to adding commands
                    string cmd =
                        "ALTER TABLE " + iDataGroup.Name + " ADD " + this.addColumn(addCol, true);
                    addColumnCMD.Add(cmd);
                    if (addCol.IsPrimaryKey)
                    {
                        // addColumn has already run for this column, so an empty String length has
                        // become 50 by now; for key Code, String, length 10 the SQL type comes
                        // from ColumnDataType.GetSqlDbType followed by "(10) not null", and the
                        // length is written only for String.
                        string cmd2 = "ALTER TABLE " + iDataGroup.Name + " ALTER COLUMN " + addCol.Name + " " + ColumnDataType.GetSqlDbType(addCol.DataType).ToString() + (addCol.DataType == "String" ? "(" + addCol.Length + ")" : "") + " not null ";
                        addColumnCMD.Add(cmd2);
                    }
                }
                else
                {
                    //process difference betwin columns :)
                    this.CompareColumns(iDataGroup, addCol, existingCol, addColumnCMD, removeColumnCMD);
                    // Removing the matched table column leaves only columns the model no longer
                    // has.
                    removedColummns.Remove(existingCol);

                }
                addedColumns.Remove(addCol);

            }
            // need to kill rest columns 
            if (removedColummns != null)
                foreach (IDGColumn removeCol in removedColummns)
                {
                    //Primary are removed first if is the case,  don't need to care about it :)
                    string removeCMD = "ALTER TABLE " + iDataGroup.Name + " DROP COLUMN " + removeCol.Name;
                    removeColumnCMD.Add(removeCMD);
                }

        }

        /// <summary>
        /// Same column list as the transactional Create, but returns the CREATE TABLE text without
        /// a primary key; during an update the key is added by ProcessPKKeys as a clustered
        /// constraint.
        /// </summary>
        private string CreateAddTableString(IDataGroup iDataGroup)
        {
            List<string> colStrings = new List<string>();
            foreach (IDGColumn column in iDataGroup.DGColumns)
            {
                colStrings.Add(this.addColumn(column, false));
            }
            string strCol = string.Empty;
            if (colStrings.Count != 0)
            {
                for (int i = 0; i < colStrings.Count - 1; i++)
                {
                    strCol += colStrings[i] + ", ";
                }
                strCol += colStrings[colStrings.Count - 1];
            }
            else
            {
                throw new Exception("Can't create table with no columns");
            }
            //create the rest
            string createCMD;

            createCMD = "create table " + iDataGroup.Name + "( " + strCol + ")";
            return createCMD;
        }
        /// <summary>
        /// Decides whether an existing column must be altered. When the type names differ, a switch
        /// between String and FileType or ImageType is left alone, since ColumnTypeToSqlDbType maps
        /// all three to NVarChar; any other change becomes an ALTER COLUMN in update mode, which
        /// writes the column as null. When the types match, only a String whose Length differs is
        /// altered, such as "ALTER TABLE T ALTER COLUMN Name NVarChar(100)". Types and lengths are
        /// compared as the strings SQLQuery.GetTableColumns returns.
        /// </summary>
        private void CompareColumns(IDataGroup dataGroup, IDGColumn newColumn, IDGColumn oldColumn, List<string> addTblColumnSQL, List<string> deleteTblColumnSQL)
        {
            //Process Type comparetion

            if (newColumn.DataType != oldColumn.DataType)
            {
                //may be deffrent type
                bool processed = true;
                //test for permitted type change !!
                if (newColumn.DataType == "String")
                    if (oldColumn.DataType == "FileType" || oldColumn.DataType == "ImageType") processed = false;
                if (oldColumn.DataType == "String")
                {
                    if (newColumn.DataType == "FileType" || newColumn.DataType == "ImageType") processed = false;

                }

                if (processed)
                {

                    string cmdCreate = "ALTER TABLE " + dataGroup.Name + " ALTER COLUMN " + this.addColumn(newColumn, true);
                    addTblColumnSQL.Add(cmdCreate);

                }

            }
            else
                //Prosessing is te same type
                if ((newColumn.Length != oldColumn.Length) && (newColumn.DataType == "String"))
                {

                    string cmd = "ALTER TABLE " + dataGroup.Name + " ALTER COLUMN " + newColumn.Name + " " + this.ColumnTypeToSqlDbType(newColumn.DataType).ToString() + "(" + newColumn.Length + ")";
                    addTblColumnSQL.Add(cmd);

                }
        }

        /// <summary>
        /// Compares each non-external model table's key, as GetPK builds it, with the key SQLQuery
        /// reads from the database. A key only in the model is added, a key only in the database is
        /// dropped, and when both exist the key is dropped and added again if the name, the column
        /// count or the column membership differs. Drops and adds go to separate lists, so in
        /// UpdateDatabase every drop runs before any add.
        /// </summary>
        private void ProcessPKKeys(IPortalDataModel iDataModel, List<string> addPK, List<string> dropPK)
        {
            // Only DataGroups is walked here, not the ExternalDataGroups that ProcessDataGroups
            // also takes in.
            foreach (IDataGroup iDataGroup in iDataModel.DataGroups)
            {
                if (iDataGroup.IsExternal) continue;

                CPK newPK = this.GetPK(iDataGroup);
                CPK oldPK = SQLQuery.GetTablePK(Connection, iDataGroup.Name);


                if (oldPK == null && newPK == null) continue;//no PK at all

                if (newPK != null && oldPK == null)
                {
                    //create cmd & add to awating list
                    addPK.Add(this.AddPKCmd(newPK));

                }

                else if (newPK == null && oldPK != null)
                {
                    //append string to drop and add to  dropping list
                    string dropCMD = "ALTER TABLE [" + iDataGroup.Name + "] DROP CONSTRAINT [" + oldPK.PK_NAME + "]";
                    dropPK.Add(dropCMD);

                }
                else if (newPK != null && oldPK != null)
                {
                    //do multiple tests

                    if (newPK.PK_NAME != oldPK.PK_NAME)
                    {

                        // The model always names its key PK_<table>, so a database key under any
                        // other name is replaced.
                        string dropPKCMD = "ALTER TABLE [" + iDataGroup.Name + "] DROP CONSTRAINT [" + oldPK.PK_NAME + "]";
                        dropPK.Add(dropPKCMD);
                        addPK.Add(this.AddPKCmd(newPK));
                        continue;
                    }

                    //same names, but look inside

                    if (newPK.Column_Names.Count != oldPK.Column_Names.Count)
                    {
                        //new cmd
                        string dropPKCMD = "ALTER TABLE [" + iDataGroup.Name + "] DROP CONSTRAINT [" + oldPK.PK_NAME + "]";
                        // Different column counts are enough to replace the key without comparing
                        // names.
                        dropPK.Add(dropPKCMD);
                        addPK.Add(this.AddPKCmd(newPK));

                    }
                    else
                    {
                        // This loop consumes newPK.Column_Names as it compares them, so a differing
                        // column adds the key as GetPK gives it afresh. Column order is not
                        // compared, only membership.
                        while (newPK.Column_Names.Count > 0)
                        {

                            // With new [A, B] and old [A, C], A is found and removed, B is not, so
                            // the old key is dropped and [A, B] added.
                            string colName = (string)newPK.Column_Names[0];
                            bool equals = false;
                            foreach (string s in oldPK.Column_Names)
                            {
                                if (s == colName)
                                {
                                    equals = true;
                                    break;
                                }
                            }
                            if (!equals)
                            {
                                string dropPKCMD = "ALTER TABLE [" + iDataGroup.Name + "] DROP CONSTRAINT [" + oldPK.PK_NAME + "]";
                                dropPK.Add(dropPKCMD);
                                addPK.Add(this.AddPKCmd(this.GetPK(iDataGroup)));
                                break;
                            }
                            newPK.Column_Names.Remove(colName);
                        }

                    }
                }

            }
        }

        /// <summary>
        /// Returns null when no column is a primary key; otherwise a key named PK_&lt;table&gt;
        /// with the key columns in model order, nullable key columns included.
        /// </summary>
        private CPK GetPK(IDataGroup iDataGroup)
        {
            CPK retVal = null;
            foreach (IDGColumn column in iDataGroup.DGColumns)
            {
                if (column.IsPrimaryKey)
                {
                    if (retVal == null)
                    {
                        retVal = new CPK();
                        retVal.PK_NAME = "PK_" + iDataGroup.Name;
                        retVal.TABLE_NAME = iDataGroup.Name;
                    }
                    retVal.Column_Names.Add(column.Name);
                }

            }
            return retVal;
        }

        /// <summary>
        /// For table T with columns A and B this gives "ALTER TABLE [T] ADD CONSTRAINT [PK_T]
        /// PRIMARY KEY  CLUSTERED ( [A] , [B] )"; names are bracket-quoted here, unlike in the
        /// CREATE TABLE text.
        /// </summary>
        private string AddPKCmd(CPK newPK)
        {

            string commandText = "ALTER TABLE [" + newPK.TABLE_NAME + "] ADD CONSTRAINT [" + newPK.PK_NAME + "]" +
                "  PRIMARY KEY  CLUSTERED ( {0} )";
            string prefix = string.Empty;
            foreach (string name in newPK.Column_Names)
            {
                if (prefix != string.Empty) prefix += " , ";
                prefix += string.Format("[{0}]", name);
            }
            commandText = string.Format(commandText, prefix);

            return commandText;
        }

        /// <summary>
        /// Foreign keys are not compared: every key SQLQuery.GetTableFK reports for a model table
        /// is dropped and every model relationship is added again. In UpdateDatabase the drops run
        /// before the primary key drops and the adds after the primary key adds, since a foreign
        /// key needs the key it references in place.
        /// </summary>
        private void ProcessFKKeys(IPortalDataModel iDatabaseSchema, List<string> addFKCmd, List<string> dropFKCmd)
        {
            //First process for Drop foreign keys if are any, after that need to add for any IRelation in colection

            //Drop part
            foreach (IDataGroup iDataGroup in iDatabaseSchema.DataGroups)
            {
                //Need to read all parent foreign keys
                List<IRelationShip> dbFKs = SQLQuery.GetTableFK(Connection, iDataGroup.Name);
                if (dbFKs != null && dbFKs.Count > 0)
                {
                    foreach (IRelationShip RS in dbFKs)
                    {
                        dropFKCmd.Add(this.DropRelationCmd(RS));

                    }
                }
            }
            //Add part
            foreach (IRelationShip RS in iDatabaseSchema.RelationShips)
            {
                addFKCmd.Add(this.AddRelationCmd(RS));

            }
        }

        private string AddRelationCmd(IRelationShip relationship)
        {
            string fkName = relationship.Name;
            string spDataGroupName = relationship.ParentDataGroup;
            string spDGColumnName = relationship.ParentDGColumn;
            string cpDataGroupName = relationship.ChildDataGroup;
            string cpDGColumnName = relationship.ChildDGColumn;

            string SqlString = "alter table " + cpDataGroupName + " add constraint " + fkName + " foreign key (" + cpDGColumnName + ") references " + spDataGroupName + " (" + spDGColumnName + ")";
            return SqlString;
        }

        /// <summary>
        /// The table comes from ParentDataGroup of the relation objects SQLQuery.GetTableFK
        /// returns, and the constraint from Name.
        /// </summary>
        private string DropRelationCmd(IRelationShip relation)
        {
            return "ALTER TABLE [" + relation.ParentDataGroup + "] DROP CONSTRAINT [" + relation.Name + "]";
        }

        /// <summary>
        /// Queues a drop for each view SQLQuery.GetViewNames returns, whether or not the model
        /// still has it.
        /// </summary>
        private void DeleateAllViews(IPortalDataModel iDataModel, List<string> deleteCMD)
        {

            List<string> viewsFromDatabase = SQLQuery.GetViewNames(Connection);
            foreach (string viewName in viewsFromDatabase)
            {
                string cmd = "drop view " + viewName;
                deleteCMD.Add(cmd);
            }

        }
        /// <summary>
        /// Queues the CREATE VIEW text for each model view in collection order, after every table
        /// and key statement.
        /// </summary>
        private void AddAllViews(IPortalDataModel iDataModel, List<string> addCMD)
        {
            foreach (IDataViewGroup dataViewGroup in iDataModel.DataViewGroups)
            {
                string cmd = this.CreateViewCMD(dataViewGroup);
                addCMD.Add(cmd);
            }



        }



        /// <summary>
        /// Create view
        /// </summary>
        /// <param name="dataViewGroup"></param>
        private string CreateViewCMD(IDataViewGroup dataViewGroup)
        {
            // Builds the select list from the view's columns, each written as dbo.<group>.<column>
            // and, when Aliases holds a non-empty entry for "<group>.<column>", followed by "as
            // <alias>". With columns A.Id aliased AId and B.Name and leading group A, the list is
            // "dbo.A.Id as AId, dbo.B.Name , dbo.A.* ".
            string strTable = string.Empty;
            string strWhere = "";
            string strSQL = "";
            // A view with no columns throws before any text is built.
            if (dataViewGroup.DGColumns.Count != 0)
            {
                for (int i = 0; i < dataViewGroup.DGColumns.Count - 1; i++)
                {
                    string alias = dataViewGroup.DGColumns[i].DataGroup.Name + "." + dataViewGroup.DGColumns[i].Name;
                    strWhere = ViewTablePrefix + dataViewGroup.DGColumns[i].DataGroup.Name + "." + dataViewGroup.DGColumns[i].Name;

                    strTable += strWhere;
                    if (dataViewGroup.Aliases.ContainsKey(alias) && !string.IsNullOrEmpty(dataViewGroup.Aliases[alias]))
                        strTable = strTable + " as " + dataViewGroup.Aliases[alias] + ", ";
                    else
                        strTable += ", ";
                }
                string alias2 = dataViewGroup.DGColumns[dataViewGroup.DGColumns.Count - 1].DataGroup.Name + "." + dataViewGroup.DGColumns[dataViewGroup.DGColumns.Count - 1].Name;
                strWhere = ViewTablePrefix + dataViewGroup.DGColumns[dataViewGroup.DGColumns.Count - 1].DataGroup.Name + "." + dataViewGroup.DGColumns[dataViewGroup.DGColumns.Count - 1].Name;
                strTable += strWhere;

                if (dataViewGroup.Aliases.ContainsKey(alias2))
                {
                    if (!string.IsNullOrEmpty(dataViewGroup.Aliases[alias2])) strTable = strTable + " as " + dataViewGroup.Aliases[alias2];
                }
                // A leading data group adds all of its columns; GetRow relies on this when it
                // reads a view row through the leading table's key.
                if (!string.IsNullOrEmpty(dataViewGroup.LeadingDataGroup))
                {
                    strTable = strTable + " , " + ViewTablePrefix + dataViewGroup.LeadingDataGroup + ".*" + " ";
                }

            }
            else
            {
                throw new Exception("Can't create table with no columns");
            }

            string strFrom = this.getStringAtFromClauseInViewQuery(dataViewGroup.DataGroups, dataViewGroup.Relations);
            // An empty sort map gives neither ORDER BY nor TOP.
            string strSort = this.getOrderedStatement(dataViewGroup.SortDGColumn);
            // SQL Server takes a view's ORDER BY only with TOP.
            strSQL = "create view " + dataViewGroup.Name + " as select  " + (strSort == "" ? "" : "top 100 percent ") + strTable + "   from " + strFrom + " " + strSort;
            // A full result reads like "create view V as select  top 100 percent dbo.A.Id ...
            // from dbo.A, dbo.B where dbo.B.AId = dbo.A.Id ORDER BY Id".
            return strSQL;

        }

        /// <summary>
        /// Runs the engine's script folder beside this assembly and then the portal's own folder
        /// under PortalConfigPath, both inside the caller's transaction; a folder that does not
        /// exist is skipped.
        /// </summary>
        private void PostCreate(SqlTransaction transaction, SqlConnection conn)
        {
            PostCreateEngineScript(transaction, conn);//first do engine scripts
            PostCreatePoralScript(transaction, conn);//secund do portal scripts , my by use the engine scripts !!!

        }
        private void PostCreatePoralScript(SqlTransaction transaction, SqlConnection conn)
        {
            // For descriptor MyPortal.xml the folder is PortalConfigPath followed by
            // Portal\MyPortal\SQLDBProvider\, so each portal keeps its own scripts.
            string path = PortalConfig.Config.PortalConfigPath + "Portal\\" + Path.GetFileNameWithoutExtension(PortalConfig.Config.PortalDescriptorName) + "\\";
            path += @"SQLDBProvider\\";//dir where are the files to create 

            if (Directory.Exists(path))//something to do
            {
                List<string> dir = new List<string>(Directory.GetFiles(path, "*.sql"));
                // Files run in the order List.Sort gives their full paths, so a numeric prefix
                // such as 01_ and 02_ fixes the order. Each file is sent whole as one command, so
                // it cannot contain GO separators, which only client tools understand.
                dir.Sort();
                foreach (string s in dir)
                {

                    using (TextReader tr = new StreamReader(s))
                    {
                        try
                        {
                            string cmd = tr.ReadToEnd();
                            SqlCommand FromFile = new SqlCommand(cmd, conn, transaction);
                            FromFile.ExecuteNonQuery();
                        }
                        catch (Exception e)
                        {
                            throw e;
                        }
                        finally
                        {

                            tr.Close();
                        }
                    }
                }
            }

        }
        private void PostCreateEngineScript(SqlTransaction transaction, SqlConnection conn)
        {
            // The folder sits next to the assembly that contains this class, as <assembly
            // directory>\SQLDBProvider\.
            string path = Path.GetDirectoryName(this.GetType().Assembly.Location);
            if (!path.EndsWith("\\")) path += "\\";
            path += @"SQLDBProvider\\";//dir where are the files to create 

            if (Directory.Exists(path))//something to do
            {
                List<string> dir = new List<string>(Directory.GetFiles(path, "*.sql"));
                dir.Sort();
                foreach (string s in dir)
                {

                    using (TextReader tr = new StreamReader(s))
                    {
                        try
                        {
                            string cmd = tr.ReadToEnd();
                            SqlCommand FromFile = new SqlCommand(cmd, conn, transaction);
                            FromFile.ExecuteNonQuery();
                        }
                        catch (Exception e)
                        {
                            throw e;
                        }
                        finally
                        {

                            tr.Close();
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Same two folders as PostCreate, in the same order, but each script's text is passed back
        /// through currentCmd as it starts, so UpdateDatabase can name the failing script.
        /// </summary>
        private void PostUpdate(SqlTransaction transaction, SqlConnection conn, out string currentCmd)
        {

            PostUpdateEngineScript(transaction, conn, out currentCmd);//first do engine scripts
            // This second call resets currentCmd to empty when it starts, so afterwards it holds
            // the last portal script, or empty when that folder has none.
            PostUpdatePortalScript(transaction, conn, out currentCmd);//secund do portal scripts , my by use the engine scripts !! 

        }
        /// <summary>
        /// Mirrors PostCreatePoralScript apart from the currentCmd report; the same scripts run on
        /// create and on every update, so they must cope with objects they created on an earlier
        /// run.
        /// </summary>
        private void PostUpdatePortalScript(SqlTransaction transaction, SqlConnection conn, out string currentCmd)
        {
            currentCmd = string.Empty;

            string path = PortalConfig.Config.PortalConfigPath + "Portal\\" + Path.GetFileNameWithoutExtension(PortalConfig.Config.PortalDescriptorName) + "\\";
            path += @"SQLDBProvider\\";//dir where are the files to create 

            if (Directory.Exists(path))//something to do
            {
                List<string> dir = new List<string>(Directory.GetFiles(path, "*.sql"));
                dir.Sort();
                foreach (string s in dir)
                {

                    using (TextReader tr = new StreamReader(s))
                    {
                        try
                        {
                            string cmd = tr.ReadToEnd();
                            currentCmd = cmd;
                            SqlCommand FromFile = new SqlCommand(cmd, conn, transaction);
                            FromFile.ExecuteNonQuery();
                        }
                        catch (Exception e)
                        {
                            throw e;
                        }
                        finally
                        {

                            tr.Close();
                        }
                    }
                }
            }

        }
        /// <summary>
        /// Mirrors PostCreateEngineScript apart from the currentCmd report, and like it runs on
        /// create and on every update.
        /// </summary>
        private void PostUpdateEngineScript(SqlTransaction transaction, SqlConnection conn, out string currentCmd)
        {
            currentCmd = string.Empty;

            string path = Path.GetDirectoryName(this.GetType().Assembly.Location);
            if (!path.EndsWith("\\")) path += "\\";
            path += @"SQLDBProvider\\";//dir where are the files to create 

            if (Directory.Exists(path))//something to do
            {
                List<string> dir = new List<string>(Directory.GetFiles(path, "*.sql"));
                dir.Sort();
                foreach (string s in dir)
                {

                    using (TextReader tr = new StreamReader(s))
                    {
                        try
                        {
                            string cmd = tr.ReadToEnd();
                            currentCmd = cmd;
                            SqlCommand FromFile = new SqlCommand(cmd, conn, transaction);
                            FromFile.ExecuteNonQuery();
                        }
                        catch (Exception e)
                        {
                            throw e;
                        }
                        finally
                        {

                            tr.Close();
                        }
                    }
                }
            }

        }

        /// <summary>
        /// GetName first and LastName and make FullName used by the Portal
        /// </summary>
        /// <param name="iDGrow"></param>
        private void CheckForPersonTable(IDGRow iDGrow)
        {
            // Any exception thrown while reading or setting the names is swallowed, and the insert
            // goes ahead without FullName being set.
            try
            {
                if (iDGrow.iDataGroup.Name == "tblPerson")
                {
                    string fName = iDGrow.Item("FirstName").Value.ToString();
                    string lName = iDGrow.Item("LastName").Value.ToString();
                    // For FirstName Ann and LastName Lee this stores "Ann Lee".
                    string fullName = fName + " " + lName;
                    iDGrow.SetItemValue("FullName", fullName);
                }
            }
            catch
            {
            }


        }
        #endregion

        


    }
}
