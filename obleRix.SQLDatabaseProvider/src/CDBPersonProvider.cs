/*
 * Stores and reads person records in tblPerson through parameterized SQL commands on the inherited
 * Connection, and looks up a person's organization unit. Each public method builds a
 * DBProviderReturn, runs one command, and on any exception sets Sucess to false and puts the
 * exception in Exception instead of throwing it, so callers must test Sucess before using Object.
 * The organization-unit lookup reads an ID from tblOrganizationUnitAccount, then passes it to the
 * IDBOrganizationUnitProvider reached through IDBHostProvider and copies that provider's result
 * into its own.
 */
namespace PortalBuilder.SQLDatabaseProviders
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using PortalBuilder.Base;
    using PortalBuilder.DatabaseProvider;
    using PortalBuilder.Model;

	/// <summary>
	/// Adds no fields of its own, so all connection state comes from BaseSQLDBProvider and from
	/// Initialize.
	/// </summary>
	public class CDBPersonProvider : BaseSQLDBProvider, IDBPersonProvider 
    {
        public CDBPersonProvider() {}

        /// <summary>
        /// Forwards config to the base class and does no person-specific setup.
        /// </summary>
        public override void Initialize(ConfigCollection config)
        {
            base.Initialize(config);
        }

        public DBProviderReturn<bool> CreatePerson(IPerson person)
        {
            DBProviderReturn<bool> oRet = new DBProviderReturn<bool>();
            try
            {
                SqlConnection sqlConn = this.Connection;
                string sqlQ = "INSERT INTO tblPerson (" +
                    "UserID, FirstName, LastName, Title, Address, eMail, FullName) " +
                    "VALUES(@UserID, @FirstName, @LastName, @Title, @Address, @eMail, @FullName)";
                // The command runs on the inherited Connection, which must already be open,
                // because ExecuteNonQuery throws on a closed connection and that exception then
                // ends up in oRet.Exception.
                SqlCommand sqlCommand = new SqlCommand(sqlQ, this.Connection);
                sqlCommand.Parameters.Add("@UserID", SqlDbType.Int).Value = person.UserAccountID;
                // A null string is sent as DBNull.Value so the column is stored as SQL NULL; the
                // (object) cast lets ?? mix a string with DBNull. UserAccountID is an int and is
                // sent as it is.
                sqlCommand.Parameters.Add("@FirstName", SqlDbType.NVarChar).Value = (object)person.FirstName ?? DBNull.Value;
                sqlCommand.Parameters.Add("@LastName", SqlDbType.NVarChar).Value = (object)person.LastName ?? DBNull.Value;
                sqlCommand.Parameters.Add("@Title", SqlDbType.NVarChar).Value = (object)person.Title ?? DBNull.Value;
                sqlCommand.Parameters.Add("@Address", SqlDbType.NVarChar).Value = (object)person.Address ?? DBNull.Value;
                sqlCommand.Parameters.Add("@eMail", SqlDbType.NVarChar).Value = (object)person.eMail ?? DBNull.Value;
                sqlCommand.Parameters.Add("@FullName", SqlDbType.NVarChar).Value = (object)person.FullName ?? DBNull.Value;
                // Object and Sucess are set only after the insert returns; a duplicate UserID or
                // another constraint error throws first, skips them and is reported through
                // Exception.
                sqlCommand.ExecuteNonQuery();

                oRet.Object = true;
                oRet.Sucess = true;
            }
            catch (Exception ex)
            {
                oRet.Sucess = false;
                oRet.Exception = ex;
            }
            finally
            { }

            return oRet;
        }

        /// <summary>
        /// Every column except UserID is overwritten; fields left null on the person are
        /// stored as NULL.
        /// </summary>
        public DBProviderReturn<bool> UpdatePerson(IPerson person)
        {
            DBProviderReturn<bool> oRet = new DBProviderReturn<bool>();

            try
            {
                string sqlQ = "UPDATE tblPerson SET " +
                                "FirstName = @FirstName, " +
                                "LastName = @LastName, " +
                                "Title = @Title, " +
                                "Address = @Address, " +
                                "eMail = @eMail, " +
                                "FullName = @FullName " +
                              "WHERE UserID = @UserID";

                SqlCommand sqlCommand = new SqlCommand(sqlQ, this.Connection);
                sqlCommand.Parameters.Add("@FirstName", SqlDbType.NVarChar).Value = (object)person.FirstName ?? DBNull.Value;
                sqlCommand.Parameters.Add("@LastName", SqlDbType.NVarChar).Value = (object)person.LastName ?? DBNull.Value;
                sqlCommand.Parameters.Add("@Title", SqlDbType.NVarChar).Value = (object)person.Title ?? DBNull.Value;
                sqlCommand.Parameters.Add("@Address", SqlDbType.NVarChar).Value = (object)person.Address ?? DBNull.Value;
                sqlCommand.Parameters.Add("@eMail", SqlDbType.NVarChar).Value = (object)person.eMail ?? DBNull.Value;
                // Parameters bind by name, so adding @UserID between the others does not change
                // which row the WHERE clause selects.
                sqlCommand.Parameters.Add("@UserID", SqlDbType.Int).Value = person.UserAccountID;
                sqlCommand.Parameters.Add("@FullName", SqlDbType.NVarChar).Value = (object)person.FullName ?? DBNull.Value;
                
                // The affected-row count is discarded, so a UserAccountID with no row still comes
                // back with Object true and Sucess true.
                sqlCommand.ExecuteNonQuery();

                oRet.Object = true;
                oRet.Sucess = true;
            }
            catch (Exception ex)
            {
                oRet.Sucess = false;
                oRet.Exception = ex;
            }
            finally
            { }

            return oRet;
        }

        public DBProviderReturn<bool> DeletePerson(IPerson person)
        {
            DBProviderReturn<bool> oRet = new DBProviderReturn<bool>();

            try
            {
                // Removes every row with that UserID; as with the update, a missing person still
                // reports success.
                string sqlQ = "DELETE FROM tblPerson WHERE UserID = @UserID";
                SqlCommand sqlCommand = new SqlCommand(sqlQ, this.Connection);
                sqlCommand.Parameters.Add("@UserID", SqlDbType.Int).Value = person.UserAccountID;
                
                sqlCommand.ExecuteNonQuery();

                oRet.Object = true;
                oRet.Sucess = true;
            }
            catch (Exception ex)
            {
                oRet.Sucess = false;
                oRet.Exception = ex;
            }
            finally
            { }

            return oRet;
        }

        public DBProviderReturn<bool> PersonExsist(int UserAccountID)
        {
            DBProviderReturn<bool> oRet = new DBProviderReturn<bool>();

            try
            {
                // COUNT returns one row even when nothing matches, so ExecuteScalar yields a
                // number here: 0 gives false, and 1 or more, for example 2 duplicate rows, gives
                // true.
                string sqlQ = "SELECT COUNT(UserID) FROM tblPerson WHERE UserID = @UserID";
                SqlCommand sqlCommand = new SqlCommand(sqlQ, this.Connection);
                sqlCommand.Parameters.Add("@UserID", SqlDbType.Int).Value = UserAccountID;
                int count = Convert.ToInt32(sqlCommand.ExecuteScalar());

                oRet.Object = count > 0;
                oRet.Sucess = true;
            }
            catch (Exception ex)
            {
                oRet.Sucess = false;
                oRet.Exception = ex;
            }
            finally
            { }

            return oRet;
        }

        public DBProviderReturn<IPerson> GetPerson(int UserAccountID)
        {
            DBProviderReturn<IPerson> oRet = new DBProviderReturn<IPerson>();
            SafeDataReader oDr = null;
            IPerson oRes = null;

            try
            {
                oRes = new Person();
                string sqlQ = "SELECT UserID, FirstName, LastName, Title, Address, eMail,FullName " +
                              "FROM tblPerson WHERE UserID = @UserID";

                SqlCommand sqlCommand = new SqlCommand(sqlQ, Connection);
                sqlCommand.Parameters.Add("@UserID", SqlDbType.Int).Value = UserAccountID;

                oDr = new SafeDataReader(sqlCommand.ExecuteReader());
                // Only the first matching row is read, and values are taken by position, so the
                // SELECT list order must stay in step with these ordinals.
                if (oDr.Read())
                {
                    oRes.UserAccountID = oDr.GetInt32(0);
                    oRes.FirstName = oDr.GetString(1);
                    oRes.LastName = oDr.GetString(2);
                    oRes.Title = oDr.GetString(3);
                    oRes.Address = oDr.GetString(4);
                    oRes.eMail = oDr.GetString(5);
                }
                else
                {
                    // A missing row is turned into an exception so it goes through the same catch,
                    // and the caller sees Sucess false with this message in Exception.
                    throw new Exception("No person exists with speciffied Account ID!");
                }

                oRet.Object = oRes;
                oRet.Sucess = true;
            }
            catch (Exception ex)
            {
                oRet.Sucess = false;
                oRet.Exception = ex;
            }
            finally
            {
                // Runs on both success and failure, so the reader is released even when Read or a
                // Get call throws.
                if (oDr != null)
                {
                    oDr.Close();
                    oDr.Dispose();
                    oDr = null;
                }
            }

            return oRet;
        }

        public DBProviderReturn<IOrganizationUnit> GetPersonOranizationUnit(int UserAccountID)
        {
            DBProviderReturn<IOrganizationUnit> oRet = new DBProviderReturn<IOrganizationUnit>();
            // Sucess starts false and only the delegated lookup sets it true, so a provider that
            // is not also an IDBHostProvider returns Sucess false with no Exception. oRes keeps
            // "-1" when the account has no row, and that string is still passed on.
            oRet.Sucess = false;
            SafeDataReader oDr = null;
            string  oRes ="-1";

            try
            {
                string sqlQ = "SELECT OrganizationUnitID " +
                              " FROM tblOrganizationUnitAccount " +
                               " WHERE UserID=@UserID ";

                SqlCommand sqlCommand = new SqlCommand(sqlQ, Connection);
                sqlCommand.Parameters.Add("@UserID", SqlDbType.Int).Value = UserAccountID;

                oDr = new SafeDataReader(sqlCommand.ExecuteReader());
                // When an account has several rows, each one overwrites oRes and the last row read
                // wins; for example, rows "3" then "7" give "7".
                while (oDr.Read())
                {
                    oRes = oDr.GetString(0);
                }
                // The reader is closed and set to null before the delegated call, so the finally
                // block does not close it a second time.
                oDr.Close();
                oDr = null;
                if (this is IDBHostProvider)
                {
                    // The organization-unit provider is found in the host's DBProviders registry
                    // by interface type, and its Sucess, Object and Exception are copied into this
                    // result.
                    IDBOrganizationUnitProvider oOrgUnitProv = ((this as IDBHostProvider).DBProviders.GetProvider(typeof(IDBOrganizationUnitProvider))) as IDBOrganizationUnitProvider;
                    DBProviderReturn<IOrganizationUnit> oOrgUnitRet = oOrgUnitProv.GetOrganizationUnit(oRes.ToString());
                    if (oOrgUnitRet.Sucess)
                    {
                        oRet.Object = oOrgUnitRet.Object;
                        oRet.Sucess = true;
                    }
                    else
                    {
                        oRet.Sucess = false;
                        oRet.Exception = oOrgUnitRet.Exception;
                    }
                }         
                
            }
            catch (Exception ex)
            {
                oRet.Exception = ex;
                oRet.Sucess = false;
            }
            finally
            {
                // oDr is non-null here only when an exception struck while the reader was still
                // open.
                if (oDr != null)
                {
                    oDr.Close();
                    oDr = null;
                }
            }

            return oRet;
        }
    }
}
