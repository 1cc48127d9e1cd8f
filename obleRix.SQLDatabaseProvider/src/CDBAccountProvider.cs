/*
 * Reads and writes user accounts in tblUserAccount, and answers permission questions by joining
 * accounts to their roles and role permissions. Every public method follows one pattern: it builds
 * a parameterized SqlCommand on the Connection from BaseSQLDBProvider, runs it, and wraps the
 * outcome in a DBProviderReturn. Failures never propagate; they come back as Sucess false with the
 * caught Exception attached, so callers must test Sucess. Methods that open a reader wrap it in
 * SafeDataReader and close it in a finally block, so the connection is not left with an open
 * reader.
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
    /// Implements IDBAccountProvider on top of BaseSQLDBProvider and keeps no state of its own.
    /// </summary>
    public class CDBAccountProvider : BaseSQLDBProvider, IDBAccountProvider
    {
        public CDBAccountProvider()
            : base()
        {
            
        }

        /// <summary>
        /// Adds no settings of its own; all configuration handling is left to BaseSQLDBProvider.
        /// </summary>
        public override void Initialize(ConfigCollection config)
        {
            base.Initialize(config);
        }

        #region IAccountManager Members

        /// <summary>
        /// Inserts one row using the caller-supplied UserID rather than a generated one. If the
        /// table rejects the row, the SqlException is caught and reported with Sucess false.
        /// </summary>
        public DBProviderReturn<bool> CreateAccount(IUserAccount userAccount)
        {
            DBProviderReturn<bool> retVal = new DBProviderReturn<bool>();
            try
            {
                SqlConnection con = Connection;

                const string sql = "insert into tblUserAccount (UserID, Name, Password, Enabled, Description, FullName, Email) values(@UserID, @Name, @Password, @Enabled, @Description, @FullName, @Email)";

                SqlCommand command = new SqlCommand(sql, Connection);
                // UserID is a string on IUserAccount. Convert.ToInt32 turns "42" into 42 and a
                // null string into 0. A non-numeric value throws FormatException before anything
                // is sent, and that lands in the catch below.
                command.Parameters.Add("@UserID", SqlDbType.Int).Value = Convert.ToInt32(userAccount.UserID);
                command.Parameters.Add("@Name", SqlDbType.NVarChar).Value = userAccount.Name;
                // The column receives the output of Encrypt.EncryptString, not the value held on
                // the account object.
                command.Parameters.Add("@Password", SqlDbType.NVarChar).Value = Encrypt.EncryptString(userAccount.Password);
                command.Parameters.Add("@Enabled", SqlDbType.Bit).Value = userAccount.Active;
                command.Parameters.Add("@Description", SqlDbType.NVarChar).Value = userAccount.Description;
                command.Parameters.Add("@FullName", SqlDbType.NVarChar).Value = userAccount.FullName;
                command.Parameters.Add("@Email", SqlDbType.NVarChar).Value = userAccount.Email;
                // The affected row count is ignored; reaching the next line only means the insert
                // ran without error.
                command.ExecuteNonQuery();
                retVal.Object = true;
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
        /// Deletes by name alone, so every row with that name is removed. An unknown name deletes
        /// nothing and still reports Sucess true, because the row count from ExecuteNonQuery is not
        /// checked.
        /// </summary>
        public DBProviderReturn<bool> DeleteAccount(string name)
        {
            DBProviderReturn<bool> retVal = new DBProviderReturn<bool>();
            try
            {
                const string sql = "delete from tblUserAccount where name = @Name";

                SqlCommand command = new SqlCommand(sql, Connection);
                command.Parameters.Add("@Name", SqlDbType.NVarChar).Value = name;
                command.ExecuteNonQuery();
                retVal.Object = true;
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
        /// Matches the row on both name and UserID, so neither can be changed through this method.
        /// If either disagrees with the stored row, nothing is updated and Sucess is still true.
        /// </summary>
        public DBProviderReturn<bool> UpdateAccount(IUserAccount iUserAccount)
        {
            DBProviderReturn<bool> retVal = new DBProviderReturn<bool>();
            try
            {
                const string sql = "update tblUserAccount set password = @Password, enabled = @Enabled, description = @Description, FullName = @FullName, Email = @Email where name = @Name and UserID = @UserID";

                SqlCommand command = new SqlCommand(sql, Connection);
                command.Parameters.Add("@Password", SqlDbType.NVarChar).Value = Encrypt.EncryptString(iUserAccount.Password);
                command.Parameters.Add("@Enabled", SqlDbType.Bit).Value = iUserAccount.Active;
                command.Parameters.Add("@Description", SqlDbType.NVarChar).Value = iUserAccount.Description;
                command.Parameters.Add("@Name", SqlDbType.NVarChar).Value = iUserAccount.Name;
                // Unlike CreateAccount, the raw string is handed to an Int parameter, so SqlClient
                // converts it at execution time and a non-numeric value fails inside
                // ExecuteNonQuery.
                command.Parameters.Add("@UserID", SqlDbType.Int).Value = iUserAccount.UserID;
                command.Parameters.Add("@FullName", SqlDbType.NVarChar).Value = iUserAccount.FullName;
                command.Parameters.Add("@Email", SqlDbType.NVarChar).Value = iUserAccount.Email;

                command.ExecuteNonQuery();
                retVal.Object = true;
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
        /// Returns the first row whose name matches. A missing name is turned into an exception, so
        /// the caller sees Sucess false with that message rather than an empty account.
        /// </summary>
        public DBProviderReturn<IUserAccount> GetUserAccount(string name)
        {
            DBProviderReturn<IUserAccount> retVal = new DBProviderReturn<IUserAccount>();
            SafeDataReader dataReader = null;
            try
            {
                IUserAccount iUserAccount = new UserAccount();
                
                const string sql = "select UserID, Name, Password, Enabled, Description, FullName, Email from tblUserAccount where name = @Name";

                SqlCommand command = new SqlCommand(sql, Connection);
                command.Parameters.Add("@Name", SqlDbType.NVarChar).Value = name;
                // The finally block below closes this wrapper whether or not a row was read.
                dataReader = new SafeDataReader(command.ExecuteReader());
                if (dataReader.Read())
                {
                    // Columns are read by position, so they must stay in the select list's order:
                    // 0 UserID, 1 Name, 2 Password, 3 Enabled, 4 Description, 5 FullName, 6 Email.
                    iUserAccount.UserID = Convert.ToString(dataReader.GetInt32(0));
                    iUserAccount.Name = dataReader.GetString(1);
                    iUserAccount.Password = Encrypt.EncryptString(dataReader.GetString(2));
                    iUserAccount.Active = dataReader.GetBoolean(3);
                    iUserAccount.Description = dataReader.GetString(4);
                    iUserAccount.FullName = dataReader.GetString(5);
                    iUserAccount.Email = dataReader.GetString(6);
                }
                else
                {
                    throw new Exception("No account with speciffied username!");
                }
                retVal.Object = iUserAccount;
                retVal.Sucess = true;
            }
            catch (Exception ex)
            {
                retVal.Sucess = false;
                retVal.Exception = ex;
            }
            finally
            {
                // dataReader is still null when the failure came before ExecuteReader returned;
                // the check stops a NullReferenceException from replacing the original error.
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
        /// Uses the same column mapping as GetUserAccount, one object per row. An empty table
        /// yields an empty collection with Sucess true. A row that fails to map aborts the whole
        /// call and discards the rows read so far.
        /// </summary>
        public DBProviderReturn<IUserAccountCollection> GetAllAccounts()
        {
            DBProviderReturn<IUserAccountCollection> retVal = new DBProviderReturn<IUserAccountCollection>();
            SafeDataReader dataReader = null;
            try
            {
                IUserAccount iUserAccount;
                IUserAccountCollection iUserAccount_Collection = new UserAccountCollection();

                const string sql = "select UserID, Name, Password, Enabled, Description, FullName, Email from tblUserAccount";

                SqlCommand command = new SqlCommand(sql, Connection);
                dataReader = new SafeDataReader(command.ExecuteReader());
                while (dataReader.Read())
                {
                    // A new object is needed for each row; reusing one instance would fill the
                    // collection with references to the last row's values.
                    iUserAccount = new UserAccount();

                    iUserAccount.UserID = Convert.ToString(dataReader.GetInt32(0));
                    iUserAccount.Name = dataReader.GetString(1);
                    iUserAccount.Password = Encrypt.EncryptString(dataReader.GetString(2));
                    iUserAccount.Active = dataReader.GetBoolean(3);
                    iUserAccount.Description = dataReader.GetString(4);
                    iUserAccount.FullName = dataReader.GetString(5);
                    iUserAccount.Email = dataReader.GetString(6);

                    iUserAccount_Collection.Add(iUserAccount);
                }
                retVal.Object = iUserAccount_Collection;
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
        /// Changes only the Enabled bit of every row with that name. As with DeleteAccount, an
        /// unknown name is not reported as a failure.
        /// </summary>
        public DBProviderReturn<bool> SetAccountStatus(string name, bool enabled)
        {
            DBProviderReturn<bool> retVal = new DBProviderReturn<bool>();
            try
            {
                const string sql = "update tblUserAccount set enabled = @Enabled where name = @Name";

                SqlCommand command = new SqlCommand(sql, Connection);
                command.Parameters.Add("@Enabled", SqlDbType.Bit).Value = enabled;
                command.Parameters.Add("@Name", SqlDbType.NVarChar).Value = name;
                command.ExecuteNonQuery();
                retVal.Object = true;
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
        /// Resolves a permission by name across every role the account holds. The inner query joins
        /// account, user-role, role, role-permission and permission rows, and the outer WHERE keeps
        /// enabled roles with the given permission name. MAX over Allowed means one granting role
        /// is enough: roles with Allowed 0 and 1 give MAX 1, true, while Allowed 0 alone gives 0,
        /// false.
        /// </summary>
        public DBProviderReturn<bool> HasPermission(string accountName, string permission)
        {
            DBProviderReturn<bool> retVal = new DBProviderReturn<bool>();
            SafeDataReader dataReader = null;
            try
            {
                // Allowed is converted to int inside MAX because SQL Server does not accept bit
                // operands in MAX.
                const string sql = @"select MAX(convert(int,Allowed)) from (SELECT dbo.tblUserAccount.UserID, 
                                     dbo.tblUserAccount.Name, dbo.tblUserAccount.Enabled, dbo.tblRole.Enabled
                                     AS RoleEnable, dbo.tblPermision.ID AS PermissionID, dbo.tblPermision.Name AS PermisionName, 
                                     dbo.tblRolePermision.Allowed FROM dbo.tblRole 
                                     INNER JOIN dbo.tblRolePermision ON dbo.tblRole.ID = dbo.tblRolePermision.RoleID 
                                     INNER JOIN dbo.tblPermision ON dbo.tblRolePermision.PermisionID = dbo.tblPermision.ID 
                                     INNER JOIN dbo.tblUserRole ON dbo.tblRole.ID = dbo.tblUserRole.RoleID 
                                     INNER JOIN dbo.tblUserAccount ON dbo.tblUserRole.UserID = dbo.tblUserAccount.UserID)
                                     as tblPermissions WHERE RoleEnable=1 AND PermisionName=@PermisionName AND Name=@Name";

                SqlCommand command = new SqlCommand(sql, Connection);
                command.Parameters.Add("@Name", SqlDbType.NVarChar).Value = accountName;
                command.Parameters.Add("@PermisionName", SqlDbType.NVarChar).Value = permission;
                dataReader = new SafeDataReader(command.ExecuteReader());
                if (dataReader.Read())
                {
                    retVal.Object = dataReader.GetBoolean(0);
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
        /// Walks the same roles as the name overload but matches on permission ID, and uses
        /// ExecuteScalar so no reader has to be closed.
        /// </summary>
        public DBProviderReturn<bool> HasPermission(string accountName, int permissionID)
        {
            DBProviderReturn<bool> retVal = new DBProviderReturn<bool>();
            try
            {
                const string sql = @"select MAX(convert(int,Allowed)) from (SELECT dbo.tblUserAccount.UserID, 
                                     dbo.tblUserAccount.Name, dbo.tblUserAccount.Enabled, dbo.tblRole.Enabled
                                     AS RoleEnable, dbo.tblPermision.ID AS PermissionID, dbo.tblPermision.Name AS PermisionName, 
                                     dbo.tblRolePermision.Allowed FROM dbo.tblRole 
                                     INNER JOIN dbo.tblRolePermision ON dbo.tblRole.ID = dbo.tblRolePermision.RoleID 
                                     INNER JOIN dbo.tblPermision ON dbo.tblRolePermision.PermisionID = dbo.tblPermision.ID 
                                     INNER JOIN dbo.tblUserRole ON dbo.tblRole.ID = dbo.tblUserRole.RoleID 
                                     INNER JOIN dbo.tblUserAccount ON dbo.tblUserRole.UserID = dbo.tblUserAccount.UserID)
                                     as tblPermissions WHERE RoleEnable=1 AND PermissionID=@PermisionID AND Name=@Name";

                SqlCommand command = new SqlCommand(sql, Connection);
                command.Parameters.Add("@Name", SqlDbType.NVarChar).Value = accountName;
                command.Parameters.Add("@PermisionID", SqlDbType.Int).Value = permissionID;

                object retObject = command.ExecuteScalar();

                // When no grant matches, MAX yields NULL, which ExecuteScalar returns as DBNull.
                // Both that case and a null result map to false instead of reaching int.Parse.
                if (retObject != null && !(retObject is DBNull))
                {
                    // Only a parsed value of exactly 1 counts as granted; 0 gives false.
                    int value = int.Parse(retObject.ToString());

                    if (value == 1) retVal.Object = true;
                    else retVal.Object = false;
                }
                else retVal.Object = false;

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
        /// Lists the names of permissions with allowed = 1 reachable through any of the account's
        /// roles, joined in the WHERE clause. There is no DISTINCT, so a permission granted by two
        /// roles appears twice. Roles are included whatever their Enabled value.
        /// </summary>
        public DBProviderReturn<IPermissionCollection> GetAccountPermisions(string accountName)
        {
            DBProviderReturn<IPermissionCollection> retVal = new DBProviderReturn<IPermissionCollection>();
            SafeDataReader dataReader = null;
            try
            {
                IPermission iPermision;
                IPermissionCollection iPermisionCollection = new PermissionCollection();

                const string sql = "select permision.name from tblRolePermision rpermision, tblRole role, tblUserRole urole, tblUserAccount usern, tblPermision permision where usern.Name = @Name and rpermision.PermisionID = permision.ID and rpermision.allowed = 1 and usern.UserID = urole.UserID and urole.RoleID = role.ID and role.ID = rpermision.RoleID";

                SqlCommand command = new SqlCommand(sql, Connection);
                command.Parameters.Add("@Name", SqlDbType.NVarChar).Value = accountName;
                dataReader = new SafeDataReader(command.ExecuteReader());
                while (dataReader.Read())
                {
                    // Only Name is filled; every other Permission member keeps what the
                    // constructor gives it.
                    iPermision = new Permission();

                    iPermision.Name = dataReader.GetString(0);

                    iPermisionCollection.Add(iPermision);
                }
                retVal.Object = iPermisionCollection;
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

        #endregion
    }
}
