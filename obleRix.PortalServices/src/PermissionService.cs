using System;
using PortalBuilder.Base;
using PortalBuilder.DatabaseProvider;
using PortalBuilder.Model;

namespace PortalBuilder.PortalServices
{
	public class PermissionService : AbstractService, IPermissionService
	{
		public PermissionService()
		{
		}

		#region IPermissionService Members

		public override void InitilizeService(ConfigCollection config)
		{
			base.InitilizeService (config);
		}

		/// <summary>
		/// Returns the provider's answer unchanged, and copies its exception when the lookup fails.
		/// Any thrown exception is also returned in the result rather than thrown on, so callers
		/// must check Sucess before reading Object.
		/// </summary>
		public ServiceReturn<bool> HasPermission(string userAccount, string permisionName)
		{
			ServiceReturn<bool> services = new ServiceReturn<bool>();
			try
			{
				IDBAccountProvider provider = (IDBAccountProvider)oXPortalDatabaseProvider.DBProviders.GetProvider (typeof (IDBAccountProvider));
				DBProviderReturn<bool> returns = provider.HasPermission(userAccount, permisionName);
				if (returns.Sucess)
				{
					services.Object = returns.Object;
					services.Sucess = true;
				}
				else
				{
					services.Sucess = false;
					services.Exception = returns.Exception;
				}
				return services;
			}
			catch (Exception ex)
			{
				services.Sucess = false;
				services.Exception = ex;
				return services;
			}
		}

		/// <summary>
		/// Every listed permission must be held. The first denied permission returns Sucess true
		/// with Object false. An empty list returns Object true.
		/// </summary>
		public ServiceReturn<bool> HasPermission(string userAccount, IRequestPermissions requestPermissions)
		{
			ServiceReturn<bool> services = new ServiceReturn<bool>();
			try
			{
				// Starts as allowed so that only an explicit denial or a provider failure changes
				// the outcome.
				services.Object = true;
				IDBAccountProvider provider = (IDBAccountProvider)oXPortalDatabaseProvider.DBProviders.GetProvider (typeof (IDBAccountProvider));
				foreach (int fPermission in requestPermissions.Permissions)
				{
					DBProviderReturn<bool> returns = provider.HasPermission(userAccount, fPermission);
					if (returns.Sucess)
					{
						if (!returns.Object)
						{
							services.Sucess = true;
							services.Object = false;
							return services;
						}
					}
					else
					{
						// A provider failure stops the check at once. Object is left true here, so
						// callers must test Sucess first.
						services.Sucess = false;
						services.Exception = returns.Exception;
						return services;
					}
				}
				return services;
			}
			catch (Exception ex)
			{
				services.Sucess = false;
				services.Exception = ex;
				return services;
			}
		}

		/// <summary>
		/// Grants access if the user is an administrator, or if any item has no roles, or if the
		/// user holds any role of any item. Unlike the other overloads, this one rethrows errors
		/// after recording them.
		/// </summary>
		public ServiceReturn<bool> HasPermission(string accountName, IRequestPermissions2 requesPermisision)
		{
			ServiceReturn<bool> services = new ServiceReturn<bool>();
			try
			{
				services.Object = false;
				services.Sucess = true;
				IDBAccountProvider aprovider = (IDBAccountProvider)oXPortalDatabaseProvider.DBProviders.GetProvider (typeof (IDBAccountProvider)); 
				IDBRoleProvider     rprovider = (IDBRoleProvider)oXPortalDatabaseProvider.DBProviders.GetProvider (typeof (IDBRoleProvider));
				// A missing or empty request needs no role, so access is granted before any role
				// lookup.
				if(requesPermisision == null || requesPermisision.PermissionItems.Count == 0)
				{
					services.Object = true;
					return services;
				}

				DBProviderReturn<IRole> AdminRoleReturn = rprovider.GetRole("Administrators");
				DBProviderReturn<bool> adminReturn = (AdminRoleReturn != null && AdminRoleReturn.Object != null) ? rprovider.IsUserInRole(accountName, AdminRoleReturn.Object.ID) : null;
				// A failed administrator lookup is not fatal here; the check falls through to the
				// per-item role test.
				if(adminReturn != null && adminReturn.Sucess && adminReturn.Object)
				{
					services.Object = true;
					return services;
				}
				
				foreach(IRequestPermissionItem permissionItem in requesPermisision.PermissionItems)
				{
					// An item with no roles is open to everyone, so one such item grants access
					// whatever the other items require.
					if(permissionItem.Roles.Count == 0)
					{
						services.Object = true;
						break;
					}
					else
					{
						foreach(int roleID in permissionItem.Roles)
						{
							DBProviderReturn<bool> ProviderReturn = rprovider.IsUserInRole(accountName, roleID);
							// Any failed role lookup aborts the whole check instead of being read
							// as a denial.
							if(!ProviderReturn.Sucess) throw ProviderReturn.Exception;
							services.Object = ProviderReturn.Object;
							if(services.Object) break;
						}
						// Leaves the outer loop on the first role the user holds. Without this
						// break, a later item could overwrite the granted result with false.
						if(services.Object) break;
					}
				}
				return services;
			}
			catch (Exception ex)
			{
				services.Sucess = false;
				services.Exception = ex;
				throw ex;
			}
		}
		#endregion
	}
}
