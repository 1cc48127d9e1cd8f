/*
 * Hands out consecutive archive numbers from the counter kept in tblArhiva, using the inherited
 * Connection, which must already be open. GetArhivskiBroj reads and increments the counter in one
 * serializable transaction, and SetArhivskiBroj seeds it, so it must run before the first
 * GetArhivskiBroj.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

using PortalBuilder.DatabaseProvider;

namespace PortalBuilder.SQLDatabaseProviders
{
    public class CDBArhivskiBroj : BaseSQLDBProvider, IDBArhivskiBroj
    {
        public CDBArhivskiBroj()
        {
        }

        ~CDBArhivskiBroj()
        {
        }

        public int GetArhivskiBroj()
        {
            int ArhivskiBroj = 0;
            int OldArhivskiBroj = 0;

            string strCmd;
            SqlCommand Cmd ;

      		 // The UPDLOCK and SERIALIZABLE hints keep the read range locked until commit, so a concurrent
      		 // caller's read waits and cannot get the same old value.
      		 strCmd = "SELECT ArhivskiBroj FROM tblArhiva WITH ( UPDLOCK, SERIALIZABLE ) ";
       		 Cmd = new SqlCommand(strCmd, this.Connection);            

              strCmd = "UPDATE tblArhiva "
                      + "SET ArhivskiBroj=@ArhivskiBroj "
                      + "WHERE ArhivskiBroj=@OldArhivskiBroj ";
              SqlCommand Cmd2 = new SqlCommand(strCmd, this.Connection);

            SqlTransaction MyTransaction;
            MyTransaction = this.Connection.BeginTransaction(IsolationLevel.Serializable);
            try
            {
            	// SqlClient refuses to run a command on a connection with a pending transaction
            	// unless the command's Transaction is set.
            	Cmd.Transaction = MyTransaction;
            	// With no stored row, ExecuteScalar returns null, the cast throws and the catch
            	// rolls back.
            	OldArhivskiBroj = (int)Cmd.ExecuteScalar();
            	// Example: a stored 41 becomes 42, and 42 is both saved and returned.
            	ArhivskiBroj = OldArhivskiBroj + 1;
            	Cmd2.Transaction = MyTransaction;
            	Cmd2.Parameters.Add("@OldArhivskiBroj", System.Data.SqlDbType.Int).Value = OldArhivskiBroj;
            	Cmd2.Parameters.Add("@ArhivskiBroj", System.Data.SqlDbType.Int).Value = ArhivskiBroj;
            	Cmd2.ExecuteNonQuery();
            	MyTransaction.Commit();
            }
            catch (Exception e)
            {
                MyTransaction.Rollback();
                throw e;
            }
            finally
            {
            	if (MyTransaction != null)
					MyTransaction.Dispose();
				MyTransaction = null;
            }

	            return ArhivskiBroj;
        }

        public void SetArhivskiBroj(int arhivskiBroj)
        {
            try
            {
                // Every row with a non-null number is counted, so the insert runs only when none
                // exists, and an existing value is never overwritten.
                string strCmd =
                    "IF((SELECT COUNT(*) FROM tblArhiva WHERE ArhivskiBroj != 0  OR ArhivskiBroj = 0 )= 0) INSERT INTO tblArhiva  ( ArhivskiBroj )  VALUES  ( @ArhivskiBroj ) ";
                SqlCommand CommandArhivskiBroj = new SqlCommand(strCmd, this.Connection);

                CommandArhivskiBroj.Parameters.Add("@ArhivskiBroj", System.Data.SqlDbType.Int).Value = arhivskiBroj;

                CommandArhivskiBroj.ExecuteNonQuery();
            }
            catch (Exception E)
            {
                throw E;
            }
            finally
            {
            }
        }
    }
}
