/*
 * Maps organizational units and their membership links to SQL statements against
 * tblOrganizationUnit and tblOrganizationUnitAccount, run on the Connection inherited from the
 * base provider. Every method builds a parameterized SqlCommand, executes it and wraps the outcome
 * in a DBProviderReturn: Sucess says whether the call worked, Object carries the result, and any
 * exception is caught and stored in Exception instead of being thrown. Lookups rebuild units from
 * rows of ID, OrganizationID, name and description, and fetch each unit's organization through a
 * new CDBOrganizationProvider. Readers are closed in finally blocks, so a failure in the middle of
 * a read still releases them.
 */
#region Using Directives
using System;
using System.Data;
using System.Data.SqlClient;

using PortalBuilder.Base;
using PortalBuilder.Model;
using PortalBuilder.DatabaseProvider;

#endregion

namespace PortalBuilder.SQLDatabaseProviders 
{
	/// <summary>
	/// SQL database provider for the OrganizationUnit.
	/// </summary>
    public class CDBOrganizationUnitProvider : BaseSQLDBProvider, IDBOrganizationUnitProvider
    {
        #region Construction
        /// <summary>
		/// Constructor
		/// </summary>
		public CDBOrganizationUnitProvider() : base() { }	
        #endregion

        #region IDBProvider Members
        /// <summary>
        /// Adds nothing of its own; the configuration is passed unchanged to the base provider.
        /// </summary>
        public override void Initialize(ConfigCollection config)
        {
            base.Initialize(config);
        }
        #endregion

        #region IDBOrganizationUnitProvider Members

        /// <summary>
        /// Inserts one unit row under the given organization. The OrganizationID comes from the
        /// organization argument, not from organizationUnit.Organization, which is the property
        /// Update reads instead.
        /// </summary>
        public DBProviderReturn<IOrganizationUnit> Create(IOrganization organization, IOrganizationUnit organizationUnit)
        {
            DBProviderReturn<IOrganizationUnit> ret = new DBProviderReturn<IOrganizationUnit>();
            try
            {
                string insert = "insert into tblOrganizationUnit (ID, OrganizationID, name, description," +
                                "ParentID) values(@ID, @OrganizationID," +
                        "@Name,@Description,@ParentID)";
                SqlCommand command = new SqlCommand(insert, Connection);
                // The unit key is sent as NVarChar text supplied by the caller, while
                // OrganizationID is bound as an int.
                command.Parameters.Add("@ID", SqlDbType.NVarChar).Value = organizationUnit.ID;
                command.Parameters.Add("@OrganizationID", SqlDbType.Int).Value = organization.ID;
                command.Parameters.Add("@Name", SqlDbType.NVarChar).Value = organizationUnit.Name;
                command.Parameters.Add("@Description", SqlDbType.NVarChar).Value = organizationUnit.Description;

                // A unit with no parent is stored with an empty-string ParentID rather than NULL,
                // so queries for top-level units have to match '' and not IS NULL.
                if (organizationUnit.Parent != null)
                    command.Parameters.Add("@ParentID", SqlDbType.NVarChar).Value = organizationUnit.Parent.ID;
                else
                    command.Parameters.Add("@ParentID", SqlDbType.NVarChar).Value = string.Empty;

                // If the insert throws, the catch reports Sucess false with the exception, and
                // Object stays unset.
                command.ExecuteNonQuery();
                // Object ends up as the same instance the caller passed in, because the assignment
                // on the next line replaces the new OrganizationUnit; no values are read back from
                // the database.
                IOrganizationUnit created = new OrganizationUnit();
                created = organizationUnit;
                ret.Object = created;
                ret.Sucess = true;
            }
            catch (Exception ex)
            {
                ret.Sucess = false;
                ret.Exception = ex;
            }
            return ret;

        }

        /// <summary>
        /// Removes every row whose name matches, so units that share a name are all deleted
        /// together. Membership rows in tblOrganizationUnitAccount are not touched by this
        /// statement.
        /// </summary>
        public DBProviderReturn<bool> Delete(string unitName)
        {
            DBProviderReturn<bool> ret = new DBProviderReturn<bool>();
            try
            {
                string delete = "delete from tblOrganizationUnit where name = @Name";
                SqlCommand command = new SqlCommand(delete, Connection);
                command.Parameters.Add("@Name", SqlDbType.NVarChar).Value = unitName;
                // The affected-row count from ExecuteNonQuery is not checked, so Object is true
                // even when no row matched the name.
                command.ExecuteNonQuery();
                ret.Object = true;
                ret.Sucess = true;
            }
            catch (Exception ex)
            {
                ret.Sucess = false;
                ret.Exception = ex;
            }
            return ret;
        }

        /// <summary>
        /// Matches the row by ID and rewrites name, organization, description and parent. The
        /// organization comes from the unit's own Organization property; if that property is null,
        /// the access throws and the call reports Sucess false.
        /// </summary>
        public DBProviderReturn<bool> Update(IOrganizationUnit iOrganiztionUnit)
        {
            DBProviderReturn<bool> ret = new DBProviderReturn<bool>();
            try
            {
                string update = "update tblOrganizationUnit set name = @Name, organizationID = @OrganizationID, " +
                                "description = @Description, ParentID=@ParentID " +
                                "  where ID = @ID";
                SqlCommand command = new SqlCommand(update, Connection);
                command.Parameters.Add("@ID", SqlDbType.NVarChar).Value = iOrganiztionUnit.ID;
                command.Parameters.Add("@OrganizationID", SqlDbType.Int).Value = iOrganiztionUnit.Organization.ID;
                command.Parameters.Add("@Name", SqlDbType.NVarChar).Value = iOrganiztionUnit.Name;
                command.Parameters.Add("@Description", SqlDbType.NVarChar).Value = iOrganiztionUnit.Description;

                // Uses the same empty-string convention for a missing parent as Create, so a unit
                // whose Parent is null in memory has its stored parent cleared.
                if (iOrganiztionUnit.Parent != null)

                    command.Parameters.Add("@ParentID", SqlDbType.NVarChar).Value = iOrganiztionUnit.Parent.ID;
                else
                    command.Parameters.Add("@ParentID", SqlDbType.NVarChar).Value = string.Empty;

                command.ExecuteNonQuery();
                ret.Object = true;
                ret.Sucess = true;

            }
            catch (Exception ex)
            {
                ret.Sucess = false;
                ret.Exception = ex;
            }

            return ret;

        }

        /// <summary>
        /// Looks a unit up by name and uses only the first row read. The query has no ORDER BY, so
        /// when several units share a name, which one is returned is up to the database. ParentID
        /// is not selected, so Parent is left as a new OrganizationUnit sets it.
        /// </summary>
        public DBProviderReturn<IOrganizationUnit> GetOrganiztionUnit(string unitName)
        {
            DBProviderReturn<IOrganizationUnit> ret = new DBProviderReturn<IOrganizationUnit>();
            SafeDataReader reader = null;
            try
            {
                string sql = "select ID, OrganizationID, name, description from tblOrganizationUnit where name = @Name";
                SqlCommand command = new SqlCommand(sql, Connection);
                command.Parameters.Add("@Name", SqlDbType.NChar).Value = unitName;
                reader = new SafeDataReader(command.ExecuteReader());
                
                if (reader.Read())
                {
                    IOrganizationUnit newUnit = new OrganizationUnit();
                    newUnit.ID = reader.GetString(0);
                    // Resolves the organization with one extra query through a new
                    // CDBOrganizationProvider. The result's Object is cast to the concrete
                    // Organization class.
                    newUnit.Organization = (Organization) new CDBOrganizationProvider().GetOrganization(reader.GetInt32(1)).Object;
                    newUnit.Name = reader.GetString(2);
                    newUnit.Description = reader.GetString(3);
                    ret.Object = newUnit;
                    ret.Sucess = true;
                }
                else
                {
                    // When no row matches, Sucess is false and Exception stays unset. A caller can
                    // use this to tell a unit that was not found from a failed query, which does
                    // set Exception.
                    ret.Sucess = false;
                }
            }
            catch (Exception ex)
            {
                ret.Sucess = false;
                ret.Exception = ex;
            }
            finally
            {
                // Runs in every case: after a found row, after no row, and after an exception. It
                // closes and disposes the reader, then clears the variable.
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                    reader = null;
                }
            }
            return ret;
        }

        /// <summary>
        /// Builds the unit the same way as the lookup by name, but matches the ID column. An ID
        /// that matches no row gives Sucess false and no Exception.
        /// </summary>
        public DBProviderReturn<IOrganizationUnit> GetOrganizationUnit(string unitID)
        {
            DBProviderReturn<IOrganizationUnit> ret = new DBProviderReturn<IOrganizationUnit>();
            SafeDataReader reader = null;
            try
            {
                string sql = "select ID, OrganizationID, name, description from tblOrganizationUnit where ID = @ID";
                SqlCommand command = new SqlCommand(sql, Connection);
                command.Parameters.Add("@ID", SqlDbType.NVarChar).Value = unitID;
                reader = new SafeDataReader(command.ExecuteReader());
                
                if (reader.Read())
                {
                    IOrganizationUnit newUnit = new OrganizationUnit();
                    newUnit.ID = reader.GetString(0);
                    newUnit.Organization = (Organization) new CDBOrganizationProvider().GetOrganization(reader.GetInt32(1)).Object;
                    newUnit.Name = reader.GetString(2);
                    newUnit.Description = reader.GetString(3);
                    ret.Object = newUnit;
                    ret.Sucess = true;
                }
                else
                {
                    ret.Sucess = false;
                }
            }
            catch (Exception ex)
            {
                ret.Sucess = false;
                ret.Exception = ex;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                    reader = null;
                }
            }
            return ret;
        }

        /// <summary>
        /// Turns every row in the table, across all organizations, into a unit. An empty table
        /// gives an empty collection with Sucess true. If any row fails to map, the collection
        /// built so far is discarded and only the exception is returned.
        /// </summary>
        public DBProviderReturn<IOrganizationUnitCollection> GetAllOrganiztionUnits()
        {
            DBProviderReturn<IOrganizationUnitCollection> ret = new DBProviderReturn<IOrganizationUnitCollection>();
            SafeDataReader reader = null;
            try
            {
                string sql = "select ID, OrganizationID, name, description from tblOrganizationUnit ";
                SqlCommand command = new SqlCommand(sql, Connection);
                reader = new SafeDataReader(command.ExecuteReader());
                IOrganizationUnitCollection newCol = new OrganizationUnitCollection(null);
                while (reader.Read())
                {
                    IOrganizationUnit newUnit = new OrganizationUnit();
                    newUnit.ID = reader.GetString(0);
                    // Each row triggers its own organization lookup, so loading N units runs N
                    // extra queries on top of this one.
                    newUnit.Organization = (Organization) new CDBOrganizationProvider().GetOrganization(reader.GetInt32(1)).Object;
                    newUnit.Name = reader.GetString(2);
                    newUnit.Description = reader.GetString(3);
                    newCol.Add(newUnit);
                }
                ret.Object = newCol;
                ret.Sucess = true;
            }
            catch (Exception ex)
            {
                ret.Sucess = false;
                ret.Exception = ex;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                    reader = null;
                }
            }
            return ret;
        }

        /// <summary>
        /// Sucess is true both when the unit is found and when it is not, and only Object says
        /// which. The selected columns are never read; the call depends only on whether a first row
        /// exists.
        /// </summary>
        public DBProviderReturn<bool> UnitExists(string unitName)
        {
            DBProviderReturn<bool> ret = new DBProviderReturn<bool>();
            SafeDataReader reader = null;
            try
            {
                string sql = "select ID, OrganizationID, name, description from tblOrganizationUnit " +
                                "where name = @Name";
                SqlCommand command = new SqlCommand(sql, Connection);
                command.Parameters.Add("@Name", SqlDbType.NVarChar).Value = unitName;
                reader = new SafeDataReader(command.ExecuteReader());
                if (reader.Read())
                {
                    ret.Object = true;
                }
                else
                    ret.Object = false;

                ret.Sucess = true;


            }
            catch (Exception ex)
            {
                ret.Sucess = false;
                ret.Exception = ex;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                    reader = null;
                }
            }
            return ret;
        }

        /// <summary>
        /// Joins tblPerson to the link table and returns every person whose UserID is linked to
        /// Unit.ID. Only the unit's ID is used, so a unit object holding just an ID is enough.
        /// </summary>
        public DBProviderReturn<IPersonCollection> GetPersonsInOrganizationUnit(IOrganizationUnit Unit)
        {
            DBProviderReturn<IPersonCollection> ret = new DBProviderReturn<IPersonCollection>();
            SafeDataReader reader = null;
            try
            {
                string sql = "SELECT tblPerson.UserID, " +
                        "tblPerson.FirstName, " +
                        "tblPerson.LastName, " +
                        "tblPerson.Title, " +
						"tblPerson.Address, " +
						"tblPerson.eMail " + 
 					"FROM tblPerson " +
					"INNER JOIN tblOrganizationUnitAccount " +
					"ON tblOrganizationUnitAccount.UserID = tblPerson.UserID " +
					"WHERE (tblOrganizationUnitAccount.OrganizationUnitID = @UnitID)";

                SqlCommand command = new SqlCommand(sql, Connection);
                command.Parameters.Add("@UnitID", SqlDbType.NVarChar).Value = Unit.ID;
                reader = new SafeDataReader(command.ExecuteReader());
                IPersonCollection newCollection  = new PersonCollection();
                while (reader.Read())
                {
                    IPerson newPerson = new Person();
                    // The person's UserID column is read as an int into UserAccountID. This is the
                    // same value that the add, remove and check methods bind as @UserID.
                    newPerson.UserAccountID = reader.GetInt32(0);
                    newPerson.FirstName = reader.GetString(1);
                    newPerson.LastName = reader.GetString(2);
                    newPerson.Title = reader.GetString(3);
                    newPerson.Address = reader.GetString(4);
                    newPerson.eMail = reader.GetString(5);
                    newCollection.Add(newPerson);
                }
                // A unit with no members gives an empty collection with Sucess true, not a
                // failure.
                ret.Sucess = true;
                ret.Object = newCollection;
            }
            catch (Exception ex)
            {
                ret.Sucess = false;
                ret.Exception = ex;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                    reader = null;
                }
            }
            return ret;
        }

        /// <summary>
        /// Adds one link row between the unit's ID and the person's UserAccountID. Nothing in this
        /// method checks for an existing link first; IsPersonInOrganizationUnit is the method that
        /// answers that question.
        /// </summary>
        public DBProviderReturn<bool> AddPersonInOrganizationUnit(IPerson Person, IOrganizationUnit Unit)
        {
            DBProviderReturn<bool> ret = new DBProviderReturn<bool>();
            try
            {
                string insert = "INSERT INTO tblOrganizationUnitAccount (OrganizationUnitID, UserID)" +
                        " VALUES(@UnitID, @UserID)";
                SqlCommand command = new SqlCommand(insert, Connection);
                command.Parameters.Add("@UnitID", SqlDbType.NVarChar).Value = Unit.ID;
                command.Parameters.Add("@UserID", SqlDbType.Int).Value = Person.UserAccountID;
                command.ExecuteNonQuery();
                ret.Sucess = true;
                ret.Object = true;
            }
            catch (Exception ex)
            {
                ret.Sucess = false;
                ret.Exception = ex;
            }
            return ret;
        }

        /// <summary>
        /// Deletes only the link rows that match both IDs; the person and unit rows themselves
        /// stay. Object is true even when no link existed, because the row count is not checked.
        /// </summary>
        public DBProviderReturn<bool> RemovePersonFromOrganizationUnit(IPerson Person, IOrganizationUnit Unit)
        {
            DBProviderReturn<bool> ret = new DBProviderReturn<bool>();
            try
            {
                string delete = "DELETE FROM tblOrganizationUnitAccount WHERE " +
                        "OrganizationUnitID = @UnitID AND " +
                        "UserID = @UserID";
                SqlCommand command = new SqlCommand(delete, Connection);
                command.Parameters.Add("@UnitID", SqlDbType.NVarChar).Value = Unit.ID;
                command.Parameters.Add("@UserID", SqlDbType.Int).Value = Person.UserAccountID;
                command.ExecuteNonQuery();
                ret.Sucess = true;
                ret.Object = true;
            }
            catch (Exception ex)
            {
                ret.Sucess = false;
                ret.Exception = ex;
            }
            return ret;
        }

        /// <summary>
        /// Counts the link rows that match both IDs. Convert.ToInt32 turns the scalar into an int,
        /// and any count above zero gives true; for example, two identical links give 2, which
        /// still yields true.
        /// </summary>
        public DBProviderReturn<bool> IsPersonInOrganizationUnit(IPerson Person, IOrganizationUnit Unit)
        {
            DBProviderReturn<bool> ret = new DBProviderReturn<bool>();
            try
            {
                string sql = "SELECT COUNT(UserID) FROM tblOrganizationUnitAccount " +
                        "WHERE OrganizationUnitID = @UnitID AND" +
                        " UserID = @UserID";
                SqlCommand command = new SqlCommand(sql, Connection);
                command.Parameters.Add("@UnitID", SqlDbType.NVarChar).Value = Unit.ID;
                command.Parameters.Add("@UserID", SqlDbType.Int).Value = Person.UserAccountID;
                int result = Convert.ToInt32(command.ExecuteScalar());
                if(result > 0 )
                    ret.Object = true;
                else
                    ret.Object = false;

                // Sucess is true whether or not the person is linked; only Object carries the
                // answer, as in UnitExists.
                ret.Sucess = true;
            }
            catch (Exception ex)
            {
                ret.Sucess = false;
                ret.Exception = ex;
            }
            return ret;
        }
        #endregion
    }
}
