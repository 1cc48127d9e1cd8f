/*
 * Stores and reads permission records (ID, Name, Description) in the tblPermision table through
 * the Connection inherited from BaseSQLDBProvider. Each operation catches its own exceptions and
 * reports the outcome in a DBProviderReturn: Sucess is true with Object holding the result, or
 * Sucess is false with Exception holding the error. Connection is used as it is given, so it must
 * already be open, because ExecuteNonQuery and ExecuteReader throw on a closed connection, and
 * that throw comes back as Sucess false. PermissionExists is built on GetPermision and reads a
 * null Object as "not found".
 */
using PortalBuilder.Base;
using PortalBuilder.DatabaseProvider ;
using PortalBuilder.Model;
using System;
using System.Data;
using System.Data.SqlClient;


namespace PortalBuilder.SQLDatabaseProviders
{
    public class CDBPermissionProvider : BaseSQLDBProvider, IDBPermissionProvider
    {
        public CDBPermissionProvider()
        {
        }

        /// <summary>
        /// Adds nothing of its own; all configuration is done by BaseSQLDBProvider.Initialize.
        /// </summary>
        public override void Initialize(ConfigCollection config)
        {
            base.Initialize(config);
        }

        /// <summary>
        /// The caller supplies the ID, so no key is generated here. A SQL error such as a
        /// constraint violation comes back in Exception with Sucess false, and Object is not set.
        /// </summary>
        public DBProviderReturn<bool> Create(IPermission permission)
        {
            DBProviderReturn<bool> ret = new DBProviderReturn<bool>();

            try
            {
                string s = "insert into tblPermision (ID, Name, Description) values (@ID, @Name, @Description)";
                SqlCommand cmd = new SqlCommand(s, Connection);
                cmd.Parameters.Add("@ID", SqlDbType.Int).Value = permission.PermissionID;
                cmd.Parameters.Add("@Name", SqlDbType.NVarChar).Value = permission.Name;
                cmd.Parameters.Add("@Description", SqlDbType.NVarChar).Value = permission.Description;
                cmd.ExecuteNonQuery();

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
        /// A row is removed only when both Name and ID match. The affected-row count is ignored, so
        /// Object is true even when nothing was deleted. For example, ID 5 named "Edit" against a
        /// stored row 5 "Admin" deletes nothing and still returns true.
        /// </summary>
        public DBProviderReturn<bool> Delete(IPermission permission)
        {
            DBProviderReturn<bool> ret = new DBProviderReturn<bool>();

            try
            {
                string s = "delete from tblPermision where name = @Name and ID = @ID";
                SqlCommand cmd = new SqlCommand(s, Connection);
                cmd.Parameters.Add("@ID", SqlDbType.Int).Value = permission.PermissionID;
                cmd.Parameters.Add("@Name", SqlDbType.NVarChar).Value = permission.Name;
                cmd.ExecuteNonQuery();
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
        /// Reads every row into a new PermissionCollection. An empty table gives an empty
        /// collection with Sucess true. On failure Object is not assigned.
        /// </summary>
        public DBProviderReturn<IPermissionCollection> GetPermissions()
        {
            DBProviderReturn<IPermissionCollection> ret = new DBProviderReturn<IPermissionCollection>();
            SafeDataReader sdr = null;
            try
            {
                string s = "select ID, Name, Description from tblPermision";
                SqlCommand cmd = new SqlCommand(s, Connection);

                sdr = new SafeDataReader(cmd.ExecuteReader());

                IPermissionCollection permissions = new PermissionCollection();
                while (sdr.Read())
                {
                    IPermission permission = new Permission();
                    // Values are read by ordinal 0, 1 and 2, matching the order of the select
                    // list, so reordering those columns would put values into the wrong
                    // properties.
                    permission.PermissionID = sdr.GetInt32(0); ;
                    permission.Name = sdr.GetString(1);
                    permission.Description = sdr.GetString(2);
                    permissions.Add(permission);
                }
                ret.Object = permissions;
                ret.Sucess = true;
            }
            catch (Exception ex)
            {
                ret.Sucess = false;
                ret.Exception = ex;
            }
            finally
            {
                // The reader is closed in finally so it is released on both success and failure,
                // because SqlClient refuses further commands on a connection while a reader is
                // still open on it.
                if (sdr != null)
                {
                    sdr.Close();
                    sdr.Dispose();
                    sdr = null;
                }
            }
            return ret;
        }

        /// <summary>
        /// Looks a permission up by Name. If several rows share a name, only the first one read is
        /// returned. No match gives Object null with Sucess true, so callers tell "not found" apart
        /// from a failed query by checking Sucess.
        /// </summary>
        public DBProviderReturn<IPermission> GetPermision(string permision)
        {
            DBProviderReturn<IPermission> ret = new DBProviderReturn<IPermission>();
            SafeDataReader sdr = null;
            try
            {
                string s = "select ID, Name, Description from tblPermision where Name = @Name";
                SqlCommand cmd = new SqlCommand(s, Connection);
                cmd.Parameters.Add("@Name", SqlDbType.NVarChar).Value = permision;

                sdr = new SafeDataReader(cmd.ExecuteReader());
                IPermission permission = new Model.Permission();
                if (sdr.Read())
                {
                    permission.PermissionID = sdr.GetInt32(0);
                    permission.Name = sdr.GetString(1);
                    permission.Description = sdr.GetString(2);
                    ret.Object = permission;
                }
                else
                {
                    ret.Object = null;
                }
                ret.Sucess = true;
            }
            catch (Exception ex)
            {
                ret.Sucess = false;
                ret.Exception = ex;
            }
            finally
            {
                if (sdr != null)
                {
                    sdr.Close();
                    sdr.Dispose();
                    sdr = null;
                }
            }
            return ret;
        }

        public DBProviderReturn<bool> PermissionExists(string permission)
        {
            DBProviderReturn<bool> ret = new DBProviderReturn<bool>();

            try
            {
                // A failed lookup is propagated through Sucess and Exception.
                DBProviderReturn<IPermission> permiss = GetPermision(permission);
                // A false result is only meaningful when Sucess is true; after a failed lookup
                // Object is also false.
                if ((permiss.Object != null))
                {
                    ret.Object = true;
                }
                else
                {
                    ret.Object = false;
                }

                ret.Sucess = permiss.Sucess;
                ret.Exception = permiss.Exception;
            }
            catch (Exception ex)
            {
                ret.Sucess = false;
                ret.Exception = ex;
            }

            return ret;
        }

    }
}
