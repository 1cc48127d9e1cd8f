/*
 * Stores and reads organizations in the tblOrganization table and manages their rows in
 * tblOrganizationUnit, using the Connection inherited from BaseSQLDBProvider. Each public method
 * wraps its work in try/catch and reports through a DBProviderReturn: Sucess true with the result
 * in Object, or Sucess false with the caught exception in Exception. Callers must therefore check
 * Sucess rather than expect exceptions. Create calls GetAllOrganizations to choose between
 * inserting and delegating to Update. Adding units goes through a separate organization-unit
 * provider taken from the host's provider registry and walks each unit tree recursively, while
 * deleting units issues SQL here directly.
 */
using System.Data;
using System.Data.SqlClient;
using System.Xml.XPath;
using PortalBuilder.Base;
using PortalBuilder.DatabaseProvider;
using PortalBuilder.Model;
using System;

namespace PortalBuilder.SQLDatabaseProviders
{
    /// <summary>
    /// Keeps no state of its own beyond what the base class holds. Each call builds its own
    /// SqlCommand on the shared Connection, and each method that opens a reader closes it in a
    /// finally block.
    /// </summary>
    public class CDBOrganizationProvider : BaseSQLDBProvider, IDBOrganizationProvider
    {
        public CDBOrganizationProvider()
        {
        }

        /// <summary>
        /// Adds no behavior of its own; configuration handling is left entirely to the base class.
        /// </summary>
        public override void Initialize(ConfigCollection config)
        {
            base.Initialize(config);
        }

        /// <summary>
        /// Creates a new <see cref="Organization"/>
        /// </summary>
        /// <param name="iOrganization">Organization object wit the organization data</param>
        /// <returns>DBProvicerReturn with True if were created or with False if wasn't created</returns>
        public DBProviderReturn<bool> Create(IOrganization iOrganization)
        {
            DBProviderReturn<bool> dbProviderReturn = new DBProviderReturn<bool>();
            try
            {   // verificamos se existe
                // The existence check loads and scans the whole table for a matching ID. For
                // example, with stored IDs 1 and 5, an organization with ID 5 is routed to Update
                // and that result is returned unchanged. ID 7 falls through to the insert.
                DBProviderReturn<IOrganizationCollection> orgs = GetAllOrganizations();
                // If the lookup fails or gives no collection, the check is skipped and the insert
                // is attempted directly.
                if (orgs.Sucess && orgs.Object != null)
                {
                    foreach (IOrganization org in orgs.Object)
                    {
                        if (iOrganization.ID == org.ID)
                            return Update(iOrganization);
                    }
                }

                // The ID comes from the caller rather than being generated, so the caller decides
                // which ID the new row gets. All values are bound as typed parameters rather than
                // joined into the SQL text.
                string queryString = "insert into tblOrganization (ID, Name, Address, Description, Website, Email, Phone, Fax) values(@ID, @Name, @Address, @Description, @Website, @Email, @Phone, @Fax)";
                SqlCommand sQLCommand = new SqlCommand(queryString,
                                                       this.Connection);
                sQLCommand.Parameters.Add("@ID", SqlDbType.Int).Value = iOrganization.ID;
                sQLCommand.Parameters.Add("@Name", SqlDbType.NVarChar).Value = iOrganization.Name;
                sQLCommand.Parameters.Add("@Address", SqlDbType.NVarChar).Value = iOrganization.Address;
                sQLCommand.Parameters.Add("@Description", SqlDbType.VarChar).Value = iOrganization.Description;
                sQLCommand.Parameters.Add("@Website", SqlDbType.NVarChar).Value = iOrganization.WebSite;
                sQLCommand.Parameters.Add("@Email", SqlDbType.NVarChar).Value = iOrganization.Email;
                sQLCommand.Parameters.Add("@Phone", SqlDbType.NVarChar).Value = iOrganization.Phone;
                sQLCommand.Parameters.Add("@Fax", SqlDbType.NVarChar).Value = iOrganization.Fax;
                sQLCommand.ExecuteNonQuery();
                // Object and Sucess are set only after ExecuteNonQuery returns. Success here means
                // the statement ran; the number of affected rows is not inspected.
                dbProviderReturn.Object = true;
                dbProviderReturn.Sucess = true;
            }
            catch (Exception ex)
            {
                dbProviderReturn.Sucess = false;
                dbProviderReturn.Exception = ex;
            }

            return dbProviderReturn;
        }

        /// <summary>
        /// Deletes an <see cref="Organization"/>
        /// </summary>
        /// <param name="iOrganization">The <see cref="Organization"/> to be deleted</param>
        /// <param name="throwIsPopulated">Not used.</param>
        /// <returns>DBProviderReturn with True if were deleted or with False if wasn't deleted</returns>
        public DBProviderReturn<bool> Delete(IOrganization iOrganization, bool throwIsPopulated)
        {
            DBProviderReturn<bool> dbProviderReturn = new DBProviderReturn<bool>();
            try
            {
                // A row is removed only when its ID, name, address and description all equal the
                // supplied values. An organization whose stored text differs from the object
                // passed in is therefore left in place. As with the other writes, success reflects
                // that the statement ran, not that a row went away.
                string queryString = "delete from tblOrganization where ID = @ID and name = @Name and address = @Address and description = @Description";
                SqlCommand sQLCommand = new SqlCommand(queryString,
                                                       this.Connection);
                sQLCommand.Parameters.Add("@ID", SqlDbType.Int).Value = iOrganization.ID;
                sQLCommand.Parameters.Add("@Name", SqlDbType.NVarChar).Value = iOrganization.Name;
                sQLCommand.Parameters.Add("@Address", SqlDbType.NVarChar).Value = iOrganization.Address;
                sQLCommand.Parameters.Add("@Description", SqlDbType.VarChar).Value = iOrganization.Description;
                sQLCommand.ExecuteNonQuery();
                dbProviderReturn.Object = true;
                dbProviderReturn.Sucess = true;
            }
            catch (Exception ex)
            {
                dbProviderReturn.Sucess = false;
                dbProviderReturn.Exception = ex;
            }

            return dbProviderReturn;
        }

        /// <summary>
        /// Updates an <see cref="Organization"/>
        /// </summary>
        /// <param name="iOrganization">The <see cref="Organization"/> updated</param>
        /// <returns>DBProviderReturn with True if were updated or with False if wasn't updated</returns>
        public DBProviderReturn<bool> Update(IOrganization iOrganization)
        {
            DBProviderReturn<bool> dbProviderReturn = new DBProviderReturn<bool>();
            try
            {

                // Every column except ID is overwritten from the object, keyed by ID. If no row
                // has that ID, the statement changes nothing and the result is still Sucess true.
                // Create delegates here when it finds the ID already stored.
                string queryString = "update tblOrganization set Name = @Name, Address = @Address, Description = @Description, Website = @Website, Email = @Email, Phone = @Phone, Fax = @Fax where ID = @ID";
                SqlCommand sQLCommand = new SqlCommand(queryString,
                                                       this.Connection);
                sQLCommand.Parameters.Add("@ID", SqlDbType.Int).Value = iOrganization.ID;
                sQLCommand.Parameters.Add("@Name", SqlDbType.NVarChar).Value = iOrganization.Name;
                sQLCommand.Parameters.Add("@Address", SqlDbType.NVarChar).Value = iOrganization.Address;
                sQLCommand.Parameters.Add("@Description", SqlDbType.VarChar).Value = iOrganization.Description;
                sQLCommand.Parameters.Add("@Website", SqlDbType.NVarChar).Value = iOrganization.WebSite;
                sQLCommand.Parameters.Add("@Email", SqlDbType.NVarChar).Value = iOrganization.Email;
                sQLCommand.Parameters.Add("@Phone", SqlDbType.NVarChar).Value = iOrganization.Phone;
                sQLCommand.Parameters.Add("@Fax", SqlDbType.NVarChar).Value = iOrganization.Fax;
                sQLCommand.ExecuteNonQuery();
                dbProviderReturn.Object = true;
                dbProviderReturn.Sucess = true;
            }
            catch (Exception ex)
            {
                dbProviderReturn.Sucess = false;
                dbProviderReturn.Exception = ex;
            }

            return dbProviderReturn;
        }

        /// <summary>
        /// Add units to a <see cref="Organization"/>
        /// </summary>
        /// <param name="units">Collection of units</param>
        /// <param name="iOrganization">The <see cref="Organization"/> to get the units</param>
        /// <returns>DBProviderReturn with the exception if the units couldn't be added</returns>
        public DBProviderReturn<bool> AddUnitsToOrganization(IOrganizationUnitCollection units, IOrganization iOrganization)
        {
            DBProviderReturn<bool> dbProviderReturn = new DBProviderReturn<bool>();
            try
            {
                // The organization-unit provider is fetched from the host's DBProviders registry,
                // which requires this instance to also act as an IDBHostProvider. If the as-cast
                // yields null, the next dereference throws and the catch below reports the
                // failure.
                IDBHostProvider dbHost = this as IDBHostProvider;
                IDBOrganizationUnitProvider dbOrgUnit = (IDBOrganizationUnitProvider)dbHost.DBProviders.GetProvider(
                    typeof(IDBOrganizationUnitProvider));
                // Each top-level unit is written together with its whole subtree before the next
                // one starts. Writes are not undone on failure: if the third unit fails, the first
                // two and their sub units stay stored, and the method returns Sucess false with
                // the exception.
                foreach (IOrganizationUnit orgUnit in units)
                {
                    AddOrganizationUnit(orgUnit, dbOrgUnit, iOrganization);
                }
                dbProviderReturn.Object = true;
                dbProviderReturn.Sucess = true;

            }
            catch (Exception ex)
            {
                // The failure path records the exception and reports False.
                dbProviderReturn.Exception = ex;
                dbProviderReturn.Sucess = false;
            }
            return dbProviderReturn;
        }

        /// <summary>
        /// Add an organization unit to the Database, including sub units
        /// </summary>
        /// <param name="orgUnit">the main unit</param>
        /// <param name="dbOrgUnit">the database org unit</param>
        /// <param name="iOrganization">its organizaton</param>
        private void AddOrganizationUnit(IOrganizationUnit orgUnit, IDBOrganizationUnitProvider dbOrgUnit, IOrganization iOrganization)
        {
            // Existence is decided by looking the unit up by its ID. A non-null Object means
            // update; otherwise the unit is created under iOrganization. A lookup that fails and
            // leaves Object null also leads to a create.
            if (dbOrgUnit.GetOrganizationUnit(orgUnit.ID).Object != null)
            {
                var updateReturn = dbOrgUnit.Update(orgUnit);
                // A failed result is turned back into an exception so that the recursion stops at
                // the first problem and AddUnitsToOrganization's catch records it. The fallback
                // message covers a result that carries no exception.
                if (!updateReturn.Sucess)
                    throw updateReturn.Exception ?? new Exception("Organization unit could not be updated.");
            }
            else
            {
                var createReturn = dbOrgUnit.Create(iOrganization, orgUnit);
                if (!createReturn.Sucess)
                    throw createReturn.Exception ?? new Exception("Organization unit could not be created.");
            }

            // Children are visited depth-first in collection order, each with the same
            // organization and provider. For a unit A with children B and C, where B has child D,
            // the write order is A, B, D, C. A null or empty Units list ends the branch.
            if (orgUnit.Units != null && orgUnit.Units.Count > 0)
            {
                foreach (IOrganizationUnit subUnit in orgUnit.Units)
                    AddOrganizationUnit(subUnit, dbOrgUnit, iOrganization);
            }
        }

        /// <summary>
        /// Deleta unidades organizacionais de uma organização
        /// Delete organization units from a <see cref="Organization"/>
        /// </summary>
        /// <param name="units">Collection of units</param>
        /// <param name="iOrganization">The <see cref="Organization"/> to get the units</param>
        /// <returns>DBProviderReturn with True if were deleted or with False if weren't deleted</returns>
        public DBProviderReturn<bool> DeleteUnitsFromOrganization(IOrganizationUnitCollection units, IOrganization iOrganization)
        {
            DBProviderReturn<bool> dbProviderReturn = new DBProviderReturn<bool>();
            try
            {
                // Units are matched by organization ID, name and description, not by unit ID.
                // Every stored unit of this organization with that name and description is
                // removed. Sub units listed in orgUnit.Units are not visited.
                string queryString = "delete from tblOrganizationUnit where OrganizationID=@OrganizationID and Name=@Name and Description = @Description";
                SqlCommand cmd = new SqlCommand(queryString, Connection);
                cmd.Parameters.Add("@OrganizationID", System.Data.SqlDbType.Int).Value = iOrganization.ID;
                // The command is prepared once and reused. The organization ID stays fixed, while
                // Name and Description are reassigned before each execution.
                cmd.Parameters.Add("@Name", System.Data.SqlDbType.NVarChar);
                cmd.Parameters.Add("@Description",System.Data.SqlDbType.NVarChar);
                // An empty collection runs no statement and still returns true. A failure partway
                // through leaves the earlier deletions in place and reports Sucess false.
                foreach (IOrganizationUnit orgUnit in units)
                {
                    cmd.Parameters["@Name"].Value = orgUnit.Name;
                    cmd.Parameters["@Description"].Value = orgUnit.Description;
                    cmd.ExecuteNonQuery();
                }
                dbProviderReturn.Object = true;
                dbProviderReturn.Sucess = true;
            }
            catch (Exception ex)
            {
                dbProviderReturn.Exception = ex;
                dbProviderReturn.Sucess = false;
            }
            return dbProviderReturn;
        }

        public DBProviderReturn<IOrganization> GetOrganization(string organizationName)
        {
            DBProviderReturn<IOrganization> dbProviderReturn = new DBProviderReturn<IOrganization>();
            IOrganization iOrganization;
            SafeDataReader reader = null;
            try
            {
                // Looks the organization up by name and uses only the first row the reader
                // returns. If several organizations share a name, which one comes back depends on
                // the order the server returns them.
                string queryString = "select ID, Name, address, Description, Website, Email, Phone, Fax from tblOrganization where name = @Name";
                SqlCommand sQLCommand = new SqlCommand(queryString,
                                                       this.Connection);
                sQLCommand.Parameters.Add("@Name", SqlDbType.NVarChar).Value = organizationName;
                reader = new SafeDataReader(sQLCommand.ExecuteReader());
                reader.Read();
                iOrganization = new Organization();
                // Columns are read by position, so the ordinals must follow the select list: 0 ID,
                // 1 Name, 2 address, 3 Description, 4 Website, 5 Email, 6 Phone, 7 Fax. The other
                // read methods repeat the same mapping, so any change to a select list must be
                // matched in the reads.
                iOrganization.ID = reader.GetInt32(0);
                iOrganization.Name = reader.GetString(1);
                iOrganization.Address = reader.GetString(2);
                iOrganization.Description = reader.GetString(3);
                iOrganization.WebSite = reader.GetString(4);
                iOrganization.Email = reader.GetString(5);
                iOrganization.Phone = reader.GetString(6);
                iOrganization.Fax = reader.GetString(7);
                dbProviderReturn.Object = iOrganization;
                dbProviderReturn.Sucess = true;
            }
            catch (Exception ex)
            {
                dbProviderReturn.Sucess = false;
                dbProviderReturn.Exception = ex;
            }
            finally
            {
                // The reader is closed in finally so it is released on both the success and
                // failure paths. A null reader means ExecuteReader never returned.
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                    reader = null;
                }
            }
            return dbProviderReturn;
        }

        public DBProviderReturn<IOrganization> GetOrganization()
        {
            DBProviderReturn<IOrganization> dbProviderReturn = new DBProviderReturn<IOrganization>();
            SafeDataReader reader = null;
            try
            {
                IOrganization iOrganization;
                // With no filter, the result is the first row of tblOrganization as the server
                // yields it. When the table holds several organizations, no ORDER BY fixes which
                // one that is.
                string queryString = "select ID, Name, address, Description, Website, Email, Phone, Fax from tblOrganization ";
                SqlCommand sQLCommand = new SqlCommand(queryString,
                                                       this.Connection);
                reader = new SafeDataReader(sQLCommand.ExecuteReader());
                reader.Read();
                iOrganization = new Organization();
                iOrganization.ID = reader.GetInt32(0);
                iOrganization.Name = reader.GetString(1);
                iOrganization.Address = reader.GetString(2);
                iOrganization.Description = reader.GetString(3);
                iOrganization.WebSite = reader.GetString(4);
                iOrganization.Email = reader.GetString(5);
                iOrganization.Phone = reader.GetString(6);
                iOrganization.Fax = reader.GetString(7);
                dbProviderReturn.Object = iOrganization;
                dbProviderReturn.Sucess = true;
            }
            catch (Exception ex)
            {
                dbProviderReturn.Exception = ex;
                dbProviderReturn.Sucess = false;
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
            return dbProviderReturn;
        }

        public DBProviderReturn<IOrganization> GetOrganization(int organizationID)
        {
            DBProviderReturn<IOrganization> dbProviderReturn = new DBProviderReturn<IOrganization>();
            SafeDataReader reader = null;
            try
            {
                IOrganization iOrganization;
                // Same read as the name overload, but keyed by ID. Because ID is the value Create
                // and Update key on, this overload names a single organization.
                string queryString = "select ID, Name, address, Description, Website, Email, Phone, Fax from tblOrganization where id = @id";
                SqlCommand sQLCommand = new SqlCommand(queryString,
                                                       this.Connection);
                sQLCommand.Parameters.Add("@id", SqlDbType.Int).Value = organizationID;
                reader = new SafeDataReader(sQLCommand.ExecuteReader());
                reader.Read();
                iOrganization = new Organization();
                iOrganization.ID = reader.GetInt32(0);
                iOrganization.Name = reader.GetString(1);
                iOrganization.Address = reader.GetString(2);
                iOrganization.Description = reader.GetString(3);
                iOrganization.WebSite = reader.GetString(4);
                iOrganization.Email = reader.GetString(5);
                iOrganization.Phone = reader.GetString(6);
                iOrganization.Fax = reader.GetString(7);
                dbProviderReturn.Object = iOrganization;
                dbProviderReturn.Sucess = true;
            }
            catch (Exception ex)
            {
                dbProviderReturn.Exception = ex;
                dbProviderReturn.Sucess = false;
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
            return dbProviderReturn;
        }

        public DBProviderReturn<IOrganizationCollection> GetAllOrganizations()
        {
            DBProviderReturn<IOrganizationCollection> dbProviderReturn = new DBProviderReturn<IOrganizationCollection>();
            SafeDataReader reader = null;
            try
            {
                IOrganization iOrganization;
                IOrganizationCollection organizations;
                // Create depends on this method for its existence check, so any change to its
                // result affects whether Create inserts or updates.
                string queryString = "select id, name, address, description, Website, Email, Phone, Fax from tblOrganization";
                SqlCommand cmd = new SqlCommand(queryString,
                                                   this.Connection);
                organizations = new OrganizationCollection();
                reader = new SafeDataReader(cmd.ExecuteReader());
                // Each row becomes a new Organization. An empty table gives an empty collection
                // with Sucess true, not a null Object.
                while (reader.Read())
                {
                    iOrganization = new Organization();
                    iOrganization.ID = reader.GetInt32(0);
                    iOrganization.Name = reader.GetString(1);
                    iOrganization.Address = reader.GetString(2);
                    iOrganization.Description = reader.GetString(3);
                    iOrganization.WebSite = reader.GetString(4);
                    iOrganization.Email = reader.GetString(5);
                    iOrganization.Phone = reader.GetString(6);
                    iOrganization.Fax = reader.GetString(7);
                    organizations.Add(iOrganization);
                }
                dbProviderReturn.Object = organizations;
                dbProviderReturn.Sucess = true;

            }
            catch (Exception ex)
            {
                dbProviderReturn.Sucess = false;
                dbProviderReturn.Exception = ex;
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
            return dbProviderReturn;
        }

        /// <summary>
        /// Get all <see cref="OrganizationUnit"/> from an <see cref="Organization"/>
        /// </summary>
        /// <param name="iOrganization">The <see cref="Organization"/> to get the units</param>
        /// <returns>DBProviderReturn with the OrganizationUnitCollection or an exception</returns>
        public DBProviderReturn<IOrganizationUnitCollection> GetOrganizationUnits(IOrganization iOrganization)
        {
            DBProviderReturn<IOrganizationUnitCollection> dbProviderReturns = new DBProviderReturn<IOrganizationUnitCollection>();
            SafeDataReader reader = null;
            try
            {
                IOrganizationUnitCollection units;
                IOrganizationUnit orgUnit;
                // Returns only rows whose OrganizationID equals the given organization's ID, as a
                // flat list; each unit's Units is not filled here.
                string queryString = "select id, OrganizationID, name, description from tblOrganizationUnit" +
                    " where organizationid = @OrganizationID"; ;
                SqlCommand cmd = new SqlCommand(queryString,
                                                     this.Connection);
                cmd.Parameters.Add("@OrganizationID", System.Data.SqlDbType.Int).Value = iOrganization.ID;
                units = new OrganizationUnitCollection(null);
                reader = new SafeDataReader(cmd.ExecuteReader());
                while (reader.Read())
                {
                    orgUnit = new OrganizationUnit();
                    Organization org = new Organization();
                    // The unit ID is read as a string, while the organization ID is read as an
                    // int. Each unit gets its own new Organization holding only the ID rather than
                    // a reference to iOrganization, so its other fields are not set here.
                    orgUnit.ID = reader.GetString(0);
                    org.ID = reader.GetInt32(1);
                    orgUnit.Organization = org;
                    orgUnit.Name = reader.GetString(2);
                    orgUnit.Description = reader.GetString(3);
                    units.Add(orgUnit);
                }
                dbProviderReturns.Object = units;
                dbProviderReturns.Sucess = true;
            }
            catch (Exception ex)
            {
                dbProviderReturns.Sucess = false;
                dbProviderReturns.Exception = ex;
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
            return dbProviderReturns;
        }

        /// <summary>
        /// Checks if the organization exists
        /// </summary>
        /// <param name="organizationName">The Organization name to be checked</param>
        /// <returns>DBProviderReturn with True if it exists or with False if it doesn't</returns>
        public DBProviderReturn<bool> OrganizationExists(string organizationName)
        {
            DBProviderReturn<bool> dbProviderReturn = new DBProviderReturn<bool>();
            SafeDataReader reader = null;
            try
            {
                // Only whether a first row exists matters; the selected columns are never read.
                // Two organizations with the same name still give true.
                string queryString = "select id, name, address, description, Website, Email, Phone, Fax from tblOrganization where name = @Name";
                SqlCommand cmd = new SqlCommand(queryString,
                                                   this.Connection);
                cmd.Parameters.Add("@Name", System.Data.SqlDbType.NVarChar).Value = organizationName;
                reader = new SafeDataReader(cmd.ExecuteReader());
                if (reader.Read())
                {
                    dbProviderReturn.Object = true;
                }
                else
                {
                    dbProviderReturn.Object = false;
                }
                // Sucess true with Object false means the query ran and found nothing. Sucess
                // false means the answer is unknown, and Object should not be relied on.
                dbProviderReturn.Sucess = true;
            }
            catch (Exception ex)
            {
                dbProviderReturn.Sucess = false;
                dbProviderReturn.Exception = ex;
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
            return dbProviderReturn;
        }

        /// <summary>
        /// Checks The Organization has Units
        /// </summary>
        /// <param name="iOrganization">The <see cref="Organization"/> to be checked</param>
        /// <returns>DBProviderReturn with True if it has units or with False if it hasn't</returns>
        public DBProviderReturn<bool> HasUnit(IOrganization iOrganization)
        {
            DBProviderReturn<bool> dbProviderReturn = new DBProviderReturn<bool>();
            SafeDataReader reader = null;
            try
            {

                // Uses the same query as GetOrganizationUnits but stops at the first row, so one
                // unit is enough for true. An organization with no units, or an ID with no
                // matching rows, yields false with Sucess true.
                string queryString = "select id, OrganizationID, name, description from tblOrganizationUnit" +
    " where organizationid = @OrganizationID"; ;
                SqlCommand cmd = new SqlCommand(queryString,
                                                     this.Connection);
                cmd.Parameters.Add("@OrganizationID", System.Data.SqlDbType.Int).Value = iOrganization.ID;
                reader = new SafeDataReader(cmd.ExecuteReader());
                if (reader.Read())
                {
                    dbProviderReturn.Object = true;
                }
                else
                {
                    dbProviderReturn.Object = false;
                }
                dbProviderReturn.Sucess = true;
            }
            catch (Exception ex)
            {
                dbProviderReturn.Sucess = false;
                dbProviderReturn.Exception = ex;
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
            return dbProviderReturn;
        }
    }
}
