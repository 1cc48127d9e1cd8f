/*
 * Stores and queries roles in SQL Server for the portal: role rows in tblRole, user membership in
 * tblUserRole, role permissions in tblRolePermision and organization-unit links in
 * tblOrganizationUnitRole. Every public method builds a parameterized SqlCommand on the Connection
 * inherited from BaseSQLDBProvider, runs it, and wraps the outcome in a DBProviderReturn. Any
 * exception is caught, so callers check Sucess and Exception rather than handling throws. Readers
 * are wrapped in SafeDataReader and closed in a finally block. Some methods build on others:
 * DeleteRole calls GetUsersInRole, RoleExists calls GetRole, and EnableRole and DisableRole set
 * Active and then call UpdateRole.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using System.Data;
using System.Data.SqlClient;

using PortalBuilder.Base;
using PortalBuilder.Model;
using PortalBuilder.DatabaseProvider;

namespace PortalBuilder.SQLDatabaseProviders
{
	/// <summary>
	/// Implements IDBRoleProvider on top of BaseSQLDBProvider and declares no fields of its own, so
	/// all database access goes through the inherited Connection.
	/// </summary>
	public class CDBRoleProvider : BaseSQLDBProvider, IDBRoleProvider
	{

		public CDBRoleProvider()
		{
		}

	
		/// <summary>
		/// Adds nothing to the base setup; the config is handed straight to
		/// BaseSQLDBProvider.Initialize.
		/// </summary>
		public override void Initialize(ConfigCollection config)
		{
			base.Initialize(config);
		}


		#region IDBRoleProvider Members

		/// <summary>
		/// Inserts one tblRole row using the ID carried by iRole, so the caller supplies the ID
		/// rather than the database. Any SQL error ends up in Exception with Sucess = false, while
		/// success sets both Object and Sucess to true.
		/// </summary>
		public DBProviderReturn<bool> CreateRole(Model.IRole iRole)
		{
			DBProviderReturn<bool> retVal = new DBProviderReturn<bool>();
			try
			{
				string sql = "insert into tblRole (ID, Name, Enabled, Description) values (@ID, @Name, @Enabled, @Description)";
				SqlCommand cmd = new SqlCommand(sql, Connection);

				// Parameters are matched by name, so the order they are added in does not have to
				// follow the column list in the SQL.
				cmd.Parameters.Add("@ID", SqlDbType.Int).Value = iRole.ID;	
				cmd.Parameters.Add("@Enabled", SqlDbType.Bit).Value = iRole.Active;
				cmd.Parameters.Add("@Name", SqlDbType.NVarChar).Value = iRole.Name;
				cmd.Parameters.Add("@Description", SqlDbType.NVarChar).Value = iRole.Description;

				cmd.ExecuteNonQuery();
				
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
		/// Deletes the role row only when both its name and its ID match. With throwOnPopulatedRole
		/// set, it first checks membership and refuses to delete a role that still has users.
		/// </summary>
		public DBProviderReturn<bool> DeleteRole(Model.IRole iRole, bool throwOnPopulatedRole)
		{

			DBProviderReturn<bool> retVal = new DBProviderReturn<bool>();
			try
			{
				string sql = "delete from tblRole where name = @Name and ID = @ID";
				SqlCommand cmd = new SqlCommand(sql, Connection);

				cmd.Parameters.Add("@Name", SqlDbType.NVarChar).Value = iRole.Name;
				cmd.Parameters.Add("@ID", SqlDbType.Int).Value = Convert.ToInt32(iRole.ID);

				// Membership is looked up by role name, not by ID. The command built above is not
				// executed until these checks pass.
				DBProviderReturn<Model.IUserAccountCollection> result = GetUsersInRole(iRole.Name);				
				// Starts as an empty collection so that users.Count stays valid when the lookup
				// fails; with throwOnPopulatedRole false the check is skipped anyway and the
				// delete goes ahead.
				Model.UserAccountCollection users = new Model.UserAccountCollection();
				
				if(result.Sucess)
				{
					// The cast holds because GetUsersInRole builds a UserAccountCollection
					// whenever it succeeds.
					users = (PortalBuilder.Model.UserAccountCollection)result.Object;	
				}

				// When the membership lookup fails and throwOnPopulatedRole is set, the lookup's
				// exception is thrown and nothing is deleted; otherwise the check only blocks
				// when the lookup returns members.
				if(throwOnPopulatedRole && !result.Sucess)
					throw result.Exception;
				if(throwOnPopulatedRole)
					if(users.Count != 0)
						throw new Exception("This role is populated!");

				// If no row has both this name and this ID, nothing is deleted and the method
				// still reports success, because the affected-row count is not checked.
				cmd.ExecuteNonQuery();
				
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
		/// Finds the row by ID and overwrites its name, enabled flag and description with the
		/// values in iRole. An ID with no matching row changes nothing, yet the method returns
		/// Sucess = true.
		/// </summary>
		public DBProviderReturn<bool> UpdateRole(Model.IRole iRole)
		{
			DBProviderReturn<bool> retVal = new DBProviderReturn<bool>();
			try
			{
				string sql = "update tblRole set name = @Name, enabled = @Enabled, description = @Description where ID = @ID";
				SqlCommand cmd = new SqlCommand(sql, Connection);

				// Convert.ToInt32 accepts whatever type iRole.ID holds; a value it cannot convert
				// throws, and that exception is reported through Exception.
				cmd.Parameters.Add("@ID", SqlDbType.Int).Value = Convert.ToInt32(iRole.ID);	
				cmd.Parameters.Add("@Enabled", SqlDbType.Int).Value = iRole.Active;
				cmd.Parameters.Add("@Name", SqlDbType.NVarChar).Value = iRole.Name;
				cmd.Parameters.Add("@Description", SqlDbType.NVarChar).Value = iRole.Description;
				
				cmd.ExecuteNonQuery();
				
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
		/// Links one user to each role in the collection by inserting one tblUserRole row per role.
		/// An empty collection inserts nothing and still succeeds.
		/// </summary>
		public DBProviderReturn<bool> AddUserToRoles(Model.IRoleCollection roles, Model.IUserAccount user)
		{
			DBProviderReturn<bool> retVal = new DBProviderReturn<bool>();
			try
			{
				string sql = "insert into tblUserRole (UserID, RoleID) values (@UserID, @RoleID)";
				// One command is reused for every role: UserID is set once, and only RoleID is
				// reassigned before each ExecuteNonQuery.
				SqlCommand cmd = new SqlCommand(sql, Connection);

				cmd.Parameters.Add("@UserID", SqlDbType.Int).Value = Convert.ToInt32(user.UserID);
				cmd.Parameters.Add("@RoleID", SqlDbType.Int);
								
				// No transaction is opened here. If the insert for the third role fails, the rows
				// for the first two stay written and the method returns Sucess = false.
				for(int i = 0; i < roles.Count; i++)
				{
					cmd.Parameters["@RoleID"].Value = Convert.ToInt32(roles[i].ID);
					cmd.ExecuteNonQuery();
				}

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
		/// Works like AddUserToRoles in reverse, deleting the tblUserRole row for each role in the
		/// collection. Pairs that do not exist delete nothing and raise no error.
		/// </summary>
		public DBProviderReturn<bool> RemoveUserFromRoles(Model.IUserAccount user, Model.IRoleCollection roles)
		{
			DBProviderReturn<bool> retVal = new DBProviderReturn<bool>();
			try
			{
				string sql = "delete from tblUserRole where UserID = @UserID and RoleID = @RoleID";
				SqlCommand cmd = new SqlCommand(sql, Connection);

				cmd.Parameters.Add("@UserID", SqlDbType.Int).Value = Convert.ToInt32(user.UserID);
				cmd.Parameters.Add("@RoleID", SqlDbType.Int);
								
				for(int i = 0; i < roles.Count; i++)
				{
					cmd.Parameters["@RoleID"].Value = Convert.ToInt32(roles[i].ID);
					cmd.ExecuteNonQuery();
				}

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
		/// Returns the users linked to the named role by joining tblUserAccount, tblUserRole and
		/// tblRole. An unknown role name, or a role without members, gives an empty collection with
		/// Sucess = true.
		/// </summary>
		public DBProviderReturn<Model.IUserAccountCollection> GetUsersInRole(string roleName) 
		{
			DBProviderReturn<Model.IUserAccountCollection> retVal = new DBProviderReturn<Model.IUserAccountCollection>();
			SafeDataReader dr = null;
			try
			{
				string sql = "select users.UserID, users.Name, users.Password, users.Enabled, users.Description, users.FullName, users.email from tblUserAccount users, tblUserRole usrRole, tblRole role where role.name = @RoleName and usrRole.RoleID = role.ID and usrRole.UserID = users.UserID";
				SqlCommand cmd = new SqlCommand(sql, Connection);

				cmd.Parameters.Add("@RoleName", SqlDbType.NVarChar).Value = roleName;

				// dr is assigned before any row is read, so the finally block can close it even
				// when reading a row throws partway through.
				dr = new SafeDataReader(cmd.ExecuteReader());

				Model.IUserAccountCollection users = new Model.UserAccountCollection();

				while(dr.Read())
				{
					PortalBuilder.Model.UserAccount user = new PortalBuilder.Model.UserAccount();
	
					// Columns are read by position, so each Get index must follow the order of the
					// select list. UserID comes back as an int and is stored as a string.
					user.UserID = Convert.ToString(dr.GetInt32(0));
					user.Name = dr.GetString(1);
					user.Password = dr.GetString(2);
					user.Active = dr.GetBoolean(3);
					user.Description = dr.GetString(4);
					user.FullName = dr.GetString(5);
					user.Email = dr.GetString(6);

					users.Add(user);
				}
				retVal.Object = users;
				retVal.Sucess = true;			
			}
			catch(Exception ex)
			{
				retVal.Sucess = false;
				retVal.Exception = ex;
			}
			finally
			{
				// Runs on both success and failure. dr is still null when ExecuteReader itself
				// threw, and this check covers that case.
				if (dr!= null)
				{
					dr.Close();
					dr.Dispose();
					dr = null;
				}
			}
			return retVal;
		}

		/// <summary>
		/// Uses the same query and row mapping as the name-based overload but selects the role by
		/// its ID. Any change to the column list or the mapping has to be made in both overloads.
		/// </summary>
		public DBProviderReturn<Model.IUserAccountCollection> GetUsersInRole(int roleID) 
		{
			DBProviderReturn<Model.IUserAccountCollection> retVal = new DBProviderReturn<Model.IUserAccountCollection>();
			SafeDataReader dr = null;
			try
			{
				string sql = "select users.UserID, users.Name, users.Password, users.Enabled, users.Description, users.FullName, users.email from tblUserAccount users, tblUserRole usrRole, tblRole role where role.ID = @RoleID and usrRole.RoleID = role.ID and usrRole.UserID = users.UserID";
				SqlCommand cmd = new SqlCommand(sql, Connection);

				cmd.Parameters.Add("@RoleID", SqlDbType.Int).Value = roleID;

				dr = new SafeDataReader(cmd.ExecuteReader());

				Model.IUserAccountCollection users = new Model.UserAccountCollection();

				while(dr.Read())
				{
					PortalBuilder.Model.UserAccount user = new PortalBuilder.Model.UserAccount();
	
					user.UserID = Convert.ToString(dr.GetInt32(0));
					user.Name = dr.GetString(1);
					user.Password = dr.GetString(2);
					user.Active = dr.GetBoolean(3);
					user.Description = dr.GetString(4);
					user.FullName = dr.GetString(5);
					user.Email = dr.GetString(6);

					users.Add(user);
				}
				retVal.Object = users;
				retVal.Sucess = true;			
			}
			catch(Exception ex)
			{
				retVal.Sucess = false;
				retVal.Exception = ex;
			}
			finally
			{
				if (dr!= null)
				{
					dr.Close();
					dr.Dispose();
					dr = null;
				}
			}
			return retVal;
		}

		/// <summary>
		/// Gets all the Roles a User Account is on
		/// </summary>
		/// <param name="user"></param>
		/// <returns></returns>
		public DBProviderReturn<Model.IRoleCollection> GetRolesForUser(Model.IUserAccount user)
		{
			DBProviderReturn<Model.IRoleCollection> retVal = new DBProviderReturn<Model.IRoleCollection>();
			SafeDataReader dr = null;
			try
			{
				string sql = "select role.ID, role.Name, role.Enabled, role.Description from tblUserAccount users, tblUserRole usrRole, tblRole role where users.UserID = @UserID and usrRole.RoleID = role.ID and usrRole.UserID = users.UserID";
				SqlCommand cmd = new SqlCommand(sql, Connection);

				// user.UserID is held as a string and converted with Convert.ToInt32. A
				// non-numeric ID throws FormatException, which comes back through Exception with
				// Sucess = false.
				cmd.Parameters.Add("@UserID", SqlDbType.Int).Value = Convert.ToInt32(user.UserID);

				dr = new SafeDataReader(cmd.ExecuteReader());

				// A user with no tblUserRole rows gets an empty RoleCollection rather than null.
				Model.IRoleCollection roles = new Model.RoleCollection();

				while(dr.Read())
				{
					PortalBuilder.Model.Role role = new PortalBuilder.Model.Role();
	
					// Positions 0 to 3 match ID, Name, Enabled and Description in the select list.
					role.ID = dr.GetInt32(0);
					role.Name = dr.GetString(1);
					role.Active = dr.GetBoolean(2);
					role.Description= dr.GetString(3);

					roles.Add(role);
				}
				retVal.Object = roles;
				retVal.Sucess = true;			
			}
			catch(Exception ex)
			{
				retVal.Sucess = false;
				retVal.Exception = ex;
			}
			finally
			{
				if (dr!= null)
				{
					dr.Close();
					dr.Dispose();
					dr = null;
				}
			}
			return retVal;
		}

		/// <summary>
		/// Used to see if a User Account (by ID) is on a particular Role
		/// </summary>
		/// <param name="iUser"></param>
		/// <param name="iRole"></param>
		/// <returns></returns>
		public DBProviderReturn<bool> IsUserInRole(Model.IUserAccount iUser, Model.IRole iRole)
		{
			// Sucess only says that the query ran; membership itself is reported in Object. An
			// unknown user or role therefore gives Sucess = true with Object = false.
			DBProviderReturn<bool> retVal = new DBProviderReturn<bool>();
			SafeDataReader dr = null;
			try
			{
				string sql = "select role.ID, role.Name, role.Enabled, role.Description from tblUserAccount users, tblUserRole usrRole, tblRole role where users.UserID = @UserID and usrRole.RoleID = @RoleID and usrRole.RoleID = role.ID and usrRole.UserID = users.UserID";
				SqlCommand cmd = new SqlCommand(sql, Connection);

				cmd.Parameters.Add("@UserID", SqlDbType.Int).Value = Convert.ToInt32(iUser.UserID);
				cmd.Parameters.Add("@RoleID", SqlDbType.Int).Value = Convert.ToInt32(iRole.ID);

				dr = new SafeDataReader(cmd.ExecuteReader());

				// The selected role columns are never read. The only question is whether at least
				// one joined row exists for this user ID and role ID.
				if(dr.Read())
				{
					retVal.Object = true;
				}
				else
				{
					retVal.Object = false;
				}
				retVal.Sucess = true;			
			}
			catch(Exception ex)
			{
				retVal.Sucess = false;
				retVal.Exception = ex;
			}
			finally
			{
				if (dr!= null)
				{
					dr.Close();
					dr.Dispose();
					dr = null;
				}
			}
			return retVal;
		}

		/// <summary>
		/// Used to see if a User Account (by Name) is on a particular Role
		/// </summary>
		/// <param name="userAccount"></param>
		/// <param name="roleID"></param>
		/// <returns></returns>
		public DBProviderReturn<bool> IsUserInRole(string userAccount, int roleID)
		{
			DBProviderReturn<bool> retVal = new DBProviderReturn<bool>();
			SafeDataReader dr = null;
			try
			{
				// Matches the user by tblUserAccount.Name instead of UserID. If several accounts
				// share that name, a link for any one of them makes the result true.
				string sql = "select role.ID, role.Name, role.Enabled, role.Description from tblUserAccount users, tblUserRole usrRole, tblRole role where users.Name = @UserName and usrRole.RoleID = @RoleID and usrRole.RoleID = role.ID and usrRole.UserID = users.UserID";
				SqlCommand cmd = new SqlCommand(sql, Connection);

				cmd.Parameters.Add("@UserName", SqlDbType.NVarChar).Value = userAccount;
				cmd.Parameters.Add("@RoleID", SqlDbType.Int).Value = roleID;

				dr = new SafeDataReader(cmd.ExecuteReader());

				if(dr.Read())
				{
					retVal.Object = true;
				}
				else
				{
					retVal.Object = false;
				}
				retVal.Sucess = true;			
			}
			catch(Exception ex)
			{
				retVal.Sucess = false;
				retVal.Exception = ex;
			}
			finally
			{
				if (dr!= null)
				{
					dr.Close();
					dr.Dispose();
					dr = null;
				}
			}
			return retVal;
		}

		/// <summary>
		/// Looks up a role by name. A missing role is not treated as an error; it gives Object =
		/// null with Sucess = true, and RoleExists relies on that.
		/// </summary>
		public DBProviderReturn<Model.IRole> GetRole(string roleName)
		{
			DBProviderReturn<Model.IRole> retVal = new DBProviderReturn<Model.IRole>();
			SafeDataReader dr = null;
			try
			{
				string sql = "select ID, Name, Enabled, Description from tblRole where name = @Name";
				SqlCommand cmd = new SqlCommand(sql, Connection);

				cmd.Parameters.Add("@Name", SqlDbType.NVarChar).Value = roleName;

				dr = new SafeDataReader(cmd.ExecuteReader());

				Model.IRole role = new PortalBuilder.Model.Role();
	
				// Only the first row is read. If several roles share a name, the one returned
				// depends on the row order the server produces.
				if(dr.Read())
				{
					role.ID = dr.GetInt32(0);
					role.Name = dr.GetString(1);
					role.Active = dr.GetBoolean(2);
					role.Description= dr.GetString(3);

					retVal.Object = role;
				}
				else
				{
					retVal.Object = null;
				}

				retVal.Sucess = true;			
			}
			catch(Exception ex)
			{
				retVal.Sucess = false;
				retVal.Exception = ex;
			}
			finally
			{
				if (dr!= null)
				{
					dr.Close();
					dr.Dispose();
					dr = null;
				}
			}
			return retVal;
		}

		/// <summary>
		/// Returns every tblRole row, enabled or not. An empty table gives an empty collection.
		/// </summary>
		public DBProviderReturn<Model.IRoleCollection> GetAllRoles()
		{
			DBProviderReturn<Model.IRoleCollection> retVal = new DBProviderReturn<Model.IRoleCollection>();
			SafeDataReader dr = null;
			try
			{
				string sql = "select ID, Name, Enabled, Description from tblRole";
				SqlCommand cmd = new SqlCommand(sql, Connection);				

				dr = new SafeDataReader(cmd.ExecuteReader());

				Model.IRoleCollection roles = new Model.RoleCollection();

				while(dr.Read())
				{
					PortalBuilder.Model.Role role = new PortalBuilder.Model.Role();
	
					role.ID = dr.GetInt32(0);
					role.Name = dr.GetString(1);
					role.Active = dr.GetBoolean(2);
					role.Description= dr.GetString(3);

					roles.Add(role);
				}
				retVal.Object = roles;
				retVal.Sucess = true;			
			}
			catch(Exception ex)
			{
				retVal.Sucess = false;
				retVal.Exception = ex;
			}
			finally
			{
				if (dr!= null)
				{
					dr.Close();
					dr.Dispose();
					dr = null;
				}
			}
			return retVal;
		}

		/// <summary>
		/// Turns GetRole's result into a bool: true when a role with that name was found, false
		/// when GetRole returned null.
		/// </summary>
		public DBProviderReturn<bool> RoleExists(string roleName)
		{
			DBProviderReturn<bool>  retVal = new DBProviderReturn<bool>();
			try
			{
				DBProviderReturn<Model.IRole> result = new DBProviderReturn<Model.IRole>();
				result = GetRole(roleName);
				
				// A lookup failure is passed on as Sucess = false with the underlying exception.
				if(!result.Sucess)
					throw result.Exception;
				if(result.Sucess && result.Object != null)
				{
					retVal.Object = true;
				}
				else
				{
					retVal.Object = false;					
				}

				retVal.Sucess = true;
			}
			catch(Exception ex)
			{
				retVal.Sucess = false;
				retVal.Exception = ex;
			}
			
			return retVal;
		}

		/// <summary>
		/// Sets Active on the caller's object before saving, so iRole reads as active afterwards
		/// even if UpdateRole fails. Every other field of iRole is written back as it stands.
		/// </summary>
		public DBProviderReturn<bool> EnableRole(Model.IRole iRole)
		{
			DBProviderReturn<bool>  retVal = new DBProviderReturn<bool>();
			try
			{
				DBProviderReturn<bool> result = new DBProviderReturn<bool>();
				iRole.Active = true;
				// A failed UpdateRole is passed on as Sucess = false with its exception.
				result = UpdateRole(iRole);
				if(!result.Sucess)
					throw result.Exception;
				
				retVal.Sucess = true;
			}
			catch(Exception ex)
			{
				retVal.Sucess = false;
				retVal.Exception = ex;
			}
			return retVal;	
		}

		/// <summary>
		/// Works like EnableRole with Active = false. The passed object is changed before the
		/// update runs, whatever the outcome of that update.
		/// </summary>
		public DBProviderReturn<bool> DisableRole(Model.IRole iRole)
		{
			DBProviderReturn<bool>  retVal = new DBProviderReturn<bool>();
			try
			{
				DBProviderReturn<bool> result = new DBProviderReturn<bool>();
				iRole.Active = false;
				// As in EnableRole, a failed update is passed on as Sucess = false with its
				// exception.
				result = UpdateRole(iRole);
				if(!result.Sucess)
					throw result.Exception;
                
				retVal.Sucess = true;
			}
			catch(Exception ex)
			{
				retVal.Sucess = false;
				retVal.Exception = ex;
			}
			return retVal;		
		}

		/// <summary>
		/// Inserts one tblRolePermision row per permission for the role, with Allowed set to true
		/// on every row. An empty collection inserts nothing.
		/// </summary>
		public DBProviderReturn<bool> AddRolePermisions(Model.IRole iRole, Model.IPermissionCollection permisions)
		{
			DBProviderReturn<bool>  retVal = new DBProviderReturn<bool>();
			try
			{
				string sql = "insert into tblRolePermision (RoleID, PermisionID, Allowed) values (@RoleID, @PermisionID, @Allowed)";
				// As in AddUserToRoles, one command is reused and only PermisionID and Allowed
				// change between executions. No transaction is opened, so a failure partway
				// through keeps the rows already written.
				SqlCommand cmd = new SqlCommand(sql, Connection);

				cmd.Parameters.Add("@RoleID", SqlDbType.Int).Value = Convert.ToInt32(iRole.ID);
				cmd.Parameters.Add("@PermisionID", SqlDbType.Int);
				cmd.Parameters.Add("@Allowed", SqlDbType.Bit);
				
				for(int i = 0; i < permisions.Count; i++)
				{
					cmd.Parameters["@PermisionID"].Value = permisions[i].PermissionID;	
					cmd.Parameters["@Allowed"].Value = true;
					
					cmd.ExecuteNonQuery();
				}
		
				retVal.Sucess = true;
				retVal.Object = true;
			}
			catch(Exception ex)
			{
				retVal.Sucess = false;
				retVal.Exception = ex;
			}
			return retVal;
		}

		/// <summary>
		/// Removes the role-permission link for each permission in the collection. Permissions not
		/// linked to the role pass without error, because a delete that matches no row raises none.
		/// </summary>
		public DBProviderReturn<bool> DeleteRolePermision(Model.IRole iRole, Model.IPermissionCollection permisions)
		{
			DBProviderReturn<bool>  retVal = new DBProviderReturn<bool>();
			try
			{
				string sql = "delete from tblRolePermision where RoleID = @RoleID and PermisionID = @PermisionID";
				SqlCommand cmd = new SqlCommand(sql, Connection);

				cmd.Parameters.Add("@RoleID", SqlDbType.Int).Value = Convert.ToInt32(iRole.ID);
				cmd.Parameters.Add("@PermisionID", SqlDbType.Int);
				
				for(int i = 0; i < permisions.Count; i++)
				{
					cmd.Parameters["@PermisionID"].Value = permisions[i].PermissionID;	
					cmd.ExecuteNonQuery();
				}
		
				retVal.Sucess = true;
				retVal.Object = true;
			}
			catch(Exception ex)
			{
				retVal.Sucess = false;
				retVal.Exception = ex;
			}
			return retVal;	
		}

		/// <summary>
		/// Returns the permissions linked to the role, read from tblPermision through
		/// tblRolePermision. The Allowed column written by AddRolePermisions is not selected, so
		/// every link is returned whatever its value.
		/// </summary>
		public DBProviderReturn<Model.IPermissionCollection> GetRolePermisions(Model.IRole iRole)
		{
			DBProviderReturn<Model.IPermissionCollection>  retVal = new DBProviderReturn<Model.IPermissionCollection>();
			SafeDataReader dr = null;
			try
			{
				string sql = "select permi.ID, permi.Name, permi.Description from tblRolePermision rperm, tblPermision permi where rperm.RoleId = @RoleID and rperm.PermisionID = permi.ID";
				SqlCommand cmd = new SqlCommand(sql, Connection);

				cmd.Parameters.Add("@RoleID", SqlDbType.Int).Value = Convert.ToInt32(iRole.ID);
				
				dr = new SafeDataReader(cmd.ExecuteReader());

				Model.IPermissionCollection permissions = new Model.PermissionCollection();

				while(dr.Read())
				{
					PortalBuilder.Model.Permission permission = new PortalBuilder.Model.Permission();
	
					permission.PermissionID = dr.GetInt32(0);
					permission.Name = dr.GetString(1);
					permission.Description = dr.GetString(2);

					permissions.Add(permission);
				}
				retVal.Object = permissions;
				retVal.Sucess = true;
			}
			catch(Exception ex)
			{
				retVal.Sucess = false;
				retVal.Exception = ex;
			}
			finally
			{
				if (dr!= null)
				{
					dr.Close();
					dr.Dispose();
					dr = null;
				}
			}
			return retVal;
		}

		/// <summary>
		/// Checks, by role name and permission name, that a tblRolePermision link exists. Object is
		/// true as soon as one matching row is read, and Allowed plays no part in the test.
		/// </summary>
		public DBProviderReturn<bool> HasPermision(string roleName, string permissionName)
		{
			DBProviderReturn<bool>  retVal = new DBProviderReturn<bool>();
			SafeDataReader dr = null;
			try
			{
				string sql = "select rperm.RoleId, rperm.PermisionID from tblRolePermision rperm, tblPermision permi, tblRole role where rperm.RoleId = role.ID and rperm.PermisionID = permi.ID and permi.Name = @PermName and role.name = @RoleName";
				SqlCommand cmd = new SqlCommand(sql, Connection);

				cmd.Parameters.Add("@RoleName", SqlDbType.NVarChar).Value = roleName;
				cmd.Parameters.Add("@PermName", SqlDbType.NVarChar).Value = permissionName;

				dr = new SafeDataReader(cmd.ExecuteReader());
				
				if(dr.Read())
				{
					retVal.Object = true;
				}
				else
				{
					retVal.Object = false;	
				}
				retVal.Sucess = true;
			}
			catch(Exception ex)
			{
				retVal.Sucess = false;
				retVal.Exception = ex;
			}
			finally
			{
				if (dr!= null)
				{
					dr.Close();
					dr.Dispose();
					dr = null;
				}
			}
			return retVal;		
		}

		/// <summary>
		/// Links an organization unit to each role in the collection with one
		/// tblOrganizationUnitRole row per role. Unlike the user methods, the IDs are given to the
		/// parameters directly, without Convert.ToInt32.
		/// </summary>
		public DBProviderReturn<bool> AddOrganizationToRoles(Model.IRoleCollection roles, Model.IOrganizationUnit organization)
		{
			DBProviderReturn<bool> retVal = new DBProviderReturn<bool>();
			try
			{
				string sql = "insert into tblOrganizationUnitRole (OrganizationUnitID, RoleID) values (@OrganizationUnitID, @RoleID)";
				SqlCommand cmd = new SqlCommand(sql, Connection);

				cmd.Parameters.Add("@OrganizationUnitID", SqlDbType.Int).Value = organization.ID;
				cmd.Parameters.Add("@RoleID", SqlDbType.Int);
								
				for(int i = 0; i < roles.Count; i++)
				{
					cmd.Parameters["@RoleID"].Value = roles[i].ID;
					cmd.ExecuteNonQuery();
				}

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
		/// Removes a single organization-role link, taking an IOrganization and one IRole rather
		/// than a collection. It reports success even when no such link exists.
		/// </summary>
		public DBProviderReturn<bool> RemoveOrganizationFromRole(IOrganization organization, IRole role)
		{
			DBProviderReturn<bool> retVal = new DBProviderReturn<bool>();
			try
			{
				string sql = "delete from tblOrganizationUnitRole where OrganizationUnitID = @OrganizationUnitID and RoleID = @RoleID";
				SqlCommand cmd = new SqlCommand(sql, Connection);

				cmd.Parameters.Add("@OrganizationUnitID", SqlDbType.Int).Value = organization.ID;
				cmd.Parameters.Add("@RoleID", SqlDbType.Int).Value= role.ID;
								
				cmd.ExecuteNonQuery();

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
		#endregion
	}
}
