/*
 * Runs ad hoc SQL text on new connections and returns either a live SafeDataReader or a filled
 * DataTable inside a DBProviderReturn; failures are reported through Sucess and Exception and are
 * not thrown.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using PortalBuilder.Base;
using PortalBuilder.DatabaseProvider;

namespace PortalBuilder.SQLDatabaseProviders
{
	[Serializable()]
	public class SQLDBReaderProvider : BaseSQLDBProvider, IDBReaderProvider
	{
		public SQLDBReaderProvider() {}


        public DBProviderReturn<SafeDataReader> Execude(string commandText)
        {
			DBProviderReturn<SafeDataReader> oRet = new DBProviderReturn<SafeDataReader>();
            SqlDataReader reader = null;
            SqlConnection conn = null;

			try
			{
				// Built from ConnectionString rather than the shared Connection, so each call gets
				// its own connection, and on success it stays open after the method returns.
				conn = new SqlConnection(ConnectionString);
				conn.Open();
				SqlCommand cmd = new SqlCommand(commandText, conn);
				// CommandBehavior.CloseConnection closes this connection when the wrapped
				// SqlDataReader is closed; on success nothing else here releases it.
				reader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                SafeDataReader oDr = new SafeDataReader(reader);
                oRet.Object = oDr;
				oRet.Sucess= true;
			}
			catch (Exception ex)
			{
                // On failure nothing is handed to the caller, so the connection opened above is
                // closed here.
                if (conn != null) conn.Close();
                oRet.Exception = ex;
                oRet.Sucess = false;
			}
			finally
			{
			}

			return oRet;
		}


        /// <summary>
        /// Fills a DataTable on a new connection built from Connection.ConnectionString, which
        /// requires the shared Connection to be non-null. The new connection is closed before returning.
        /// </summary>
        public DBProviderReturn<DataTable> GetDataAdapter(string commandText)
        {
			DBProviderReturn<DataTable> oRet = new DBProviderReturn<DataTable>();
            

			SqlConnection conn = null;
			try
			{
				conn = new SqlConnection(Connection.ConnectionString);
				conn.Open();
				SqlCommand cmd = new SqlCommand(commandText, conn);
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                DataTable oTable = new DataTable();
                // Fill reads every row before it returns, so closing the connection in finally
                // does not affect the table.
                da.Fill(oTable);
                
                oRet.Object = oTable;
                oRet.Sucess = true;

			}
			catch (Exception ex)
			{
                oRet.Exception = ex;
                oRet.Sucess = false;
			}
			finally
			{
				if (conn != null) conn.Close();
			}

			return oRet;
		}
	}
}
