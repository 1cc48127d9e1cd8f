/*
 * Keeps security tokens in tblToken by running parameterized SQL commands on the Connection
 * inherited from BaseSQLDBProvider, so Initialize must have passed the config to the base class
 * before any other method is called. Create inserts a row. GetToken and GetTokenByUsername read
 * one row back into a new SecurityToken. IsValid checks a token against its expiry, and Delete and
 * DeleteExpireTokens remove rows. The three reading methods close their SafeDataReader in finally,
 * because every method shares the same connection.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using PortalBuilder.Base;
using PortalBuilder.Model;

namespace PortalBuilder.SQLDatabaseProviders
{
    using DatabaseProvider;

    /// <summary>
    /// Stores and checks security tokens in tblToken. Each method reports success or failure
    /// through DBProviderReturn and never throws.
    /// </summary>
    public class CDBTokenProvider : BaseSQLDBProvider, IDBTokenProvider
    {
        /// <summary>
        /// Holds no state of its own, since the class declares no fields; everything it uses comes
        /// through the base class.
        /// </summary>
        public CDBTokenProvider()
            : base()
        {

        }

        /// <summary>
        /// Only forwards config to the base class. The config that SQLDBProviderManager builds for
        /// its providers holds the open SqlConnection under "Connection" and its text under
        /// "KEY_ConnectionString".
        /// </summary>
        public override void Initialize(ConfigCollection config)
        {
            base.Initialize(config);
        }

        #region IDBTokenProvider Members

        /// <summary>
        /// Object is never set here, so callers learn the outcome from Sucess alone.
        /// </summary>
        public DBProviderReturn<bool> Create(ISecurityToken iSecurityToken)
        {
            DBProviderReturn<bool> retVal = new DBProviderReturn<bool>();
            try
            {
                // The column order must match the parameter list, because ID is supplied by the
                // caller rather than generated.
                const string sql = "insert into tblToken (ID, Token, UserAccountID, DateCreated, DateExpired,UserAccount) values (@ID, @Token, @UserAccountID, @DateCreated, @DateExpired,@UserAccount)";

                SqlCommand command = new SqlCommand(sql, Connection);
                command.Parameters.Add("@ID", SqlDbType.Int).Value = iSecurityToken.ID;
                command.Parameters.Add("@Token", SqlDbType.NVarChar).Value = iSecurityToken.Token;
                // UserID is a string on the token but is bound as Int, so the value is converted
                // when the command runs. A non-numeric UserID fails at that point and ends in the
                // catch below.
                command.Parameters.Add("@UserAccountID", SqlDbType.Int).Value = iSecurityToken.UserID;
                command.Parameters.Add("@DateCreated", SqlDbType.DateTime).Value = iSecurityToken.DateCreate;
                command.Parameters.Add("@DateExpired", SqlDbType.DateTime).Value = iSecurityToken.DateExpire;
                command.Parameters.Add("@UserAccount", SqlDbType.NVarChar).Value = iSecurityToken.UserName;
                // Any database error, such as a rejected insert, is caught below and returned
                // instead of thrown.
                command.ExecuteNonQuery();
                retVal.Sucess = true;
            }
            catch (Exception ex)
            {
                retVal.Sucess = false;
                retVal.Exception = ex;
            }
            return retVal;
        }

        /// <summary>
        /// Object is set to true even when no row matched the token.
        /// </summary>
        public DBProviderReturn<bool> Delete(string token)
        {
            DBProviderReturn<bool> retVal = new DBProviderReturn<bool>();
            try
            {
                const string sql = "delete from tblToken where Token = @Token";

                SqlCommand command = new SqlCommand(sql, Connection);
                command.Parameters.Add("@Token", SqlDbType.NVarChar).Value = token;
                // The affected-row count is discarded, so Object cannot tell a real delete from a
                // miss.
                command.ExecuteNonQuery();
                retVal.Sucess = true;
                retVal.Object = true;
            }
            catch (Exception ex)
            {
                retVal.Sucess = false;
                retVal.Exception = ex;
            }
            return retVal;
        }

        /// <summary>
        /// Brise tokene koji su istekli
        /// </summary>
        /// <returns>DBProviderReturn bool 'true' za Object</returns>
        public DBProviderReturn<bool> DeleteExpireTokens()
        {
            DBProviderReturn<bool> retVal = new DBProviderReturn<bool>();
            try
            {
                // Expiry here is judged by the database server's clock.
                const string sql = "delete from tblToken where dateexpired < getdate()";

                SqlCommand command = new SqlCommand(sql, Connection);
                // A token whose DateExpired equals the server time exactly survives this pass,
                // because the comparison is strict.
                command.ExecuteNonQuery();
                retVal.Sucess = true;
                retVal.Object = true;
            }
            catch (Exception ex)
            {
                retVal.Sucess = false;
                retVal.Exception = ex;
            }
            return retVal;
        }

        /// <summary>
        /// The reader ordinals follow the order of the select list. An unknown token yields Sucess
        /// false with no exception set.
        /// </summary>
        public DBProviderReturn<ISecurityToken> GetToken(string token)
        {
            DBProviderReturn<ISecurityToken> retVal = new DBProviderReturn<ISecurityToken>();
            SafeDataReader dataReader = null;
            try
            {
                // Built before the query but attached to retVal only when a row is found, so a
                // miss never sets Object.
                ISecurityToken iSecurityToken = new SecurityToken();

                const string sql = "select ID, Token, UserAccountID, DateCreated, DateExpired,UserAccount from tblToken where Token = @Token";

                SqlCommand command = new SqlCommand(sql, Connection);
                command.Parameters.Add("@Token", SqlDbType.NVarChar).Value = token;
                dataReader = new SafeDataReader(command.ExecuteReader());

                // Only the first matching row is read. If the same token string were stored twice,
                // the later rows are ignored.
                if (dataReader.Read())
                {
                    iSecurityToken.ID = dataReader.GetInt32(0);
                    iSecurityToken.Token = dataReader.GetString(1);
                    // UserID is stored as an int in the table but carried as a string on the
                    // token.
                    iSecurityToken.UserID = Convert.ToString(dataReader.GetInt32(2));
                    iSecurityToken.DateCreate = dataReader.GetDateTime(3);
                    iSecurityToken.DateExpire = dataReader.GetDateTime(4);
                    iSecurityToken.UserName = dataReader.GetString(5);

                    retVal.Object = iSecurityToken;
                    retVal.Sucess = true; 
                }
                else
                {
                    retVal.Sucess = false;
                }
            }
            catch (Exception ex)
            {
                retVal.Exception = ex;
                retVal.Sucess = false;
            }
            finally
            {
                // The reader is closed on every path, including failures. On a connection without
                // multiple active result sets, a reader left open would make the next command on
                // this shared connection fail.
                if (dataReader != null)
                {
                    dataReader.Close();
                    dataReader.Dispose();
                    dataReader = null;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Sucess only reports whether the query ran, and Object carries the answer. An unknown
        /// token and an expired one both give Object false with Sucess true, unlike GetToken, where
        /// a miss gives Sucess false.
        /// </summary>
        public DBProviderReturn<bool> IsValid(string token)
        {
            DBProviderReturn<bool> retVal = new DBProviderReturn<bool>();
            SafeDataReader dataReader = null;
            try
            {
                // Expiry here is judged by the client clock (DateTime.Now), which can differ from
                // the server's getdate().
                const string sql = "select token from tblToken where token = @Token and dateexpired > @Date";

                SqlCommand command = new SqlCommand(sql, Connection);
                command.Parameters.Add("@Token", SqlDbType.NVarChar).Value = token;
                // The comparison is strict. A token expiring at 10:00:00 and checked at exactly
                // 10:00:00 is already invalid, yet DeleteExpireTokens keeps that row until the
                // server clock passes it.
                command.Parameters.Add("@Date", SqlDbType.DateTime).Value = System.DateTime.Now;

                dataReader = new SafeDataReader(command.ExecuteReader());

                if (dataReader.Read())
                {
                    retVal.Object = true;
                }
                else
                {
                    retVal.Object = false;
                }
                retVal.Sucess = true;
            }
            catch (Exception ex)
            {
                retVal.Sucess = false;
                retVal.Exception = ex;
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
            return retVal;
        }

        /// <summary>
        /// Looks up a token by account ID. Only the first matching row is used, and UserName is not
        /// loaded.
        /// </summary>
        public DBProviderReturn<ISecurityToken> GetTokenByUsername(int UserId)
        {
            DBProviderReturn<ISecurityToken> retVal = new DBProviderReturn<ISecurityToken>();
            SafeDataReader dataReader = null;
            try
            {
                ISecurityToken iSecurityToken = new SecurityToken();

                const string sql = "select ID, Token, UserAccountID, DateCreated, DateExpired from tblToken where UserAccountID = @UserAccountID";

                SqlCommand command = new SqlCommand(sql, Connection);
                command.Parameters.Add("@UserAccountID", SqlDbType.Int).Value = UserId;
                dataReader = new SafeDataReader(command.ExecuteReader());

                // With several tokens for one account, the query has no order by, so the server
                // decides which row comes first.
                if (dataReader.Read())
                {
                    iSecurityToken.ID = dataReader.GetInt32(0);
                    iSecurityToken.Token = dataReader.GetString(1);
                    iSecurityToken.UserID = Convert.ToString(dataReader.GetInt32(2));
                    iSecurityToken.DateCreate = dataReader.GetDateTime(3);
                    iSecurityToken.DateExpire = dataReader.GetDateTime(4);

                    retVal.Object = iSecurityToken;
                }
                else
                {
                    // This throw is caught below, so a missing token becomes Sucess false with
                    // this message in Exception.
                    throw new Exception("Can't find requested token");
                }
                // Reached only after a row was read, since the else branch throws.
                retVal.Sucess = true; 
            }
            catch (Exception ex)
            {
                retVal.Sucess = false;
                retVal.Exception = ex;
            }
            finally
            {
                // Same cleanup as in GetToken, so that the shared connection can run its next
                // command.
                if (dataReader != null)
                {
                    dataReader.Close();
                    dataReader.Dispose();
                    dataReader = null;
                }
            }
            return retVal;
        }

        #endregion
    }
}
