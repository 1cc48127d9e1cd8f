/*
 * Permission check contract, taking a name, a numeric ID, or either of two request-permission
 * types.
 */
using PortalBuilder.Model;
namespace PortalBuilder.ASP
{
	public interface IPermissionCheker
	{
		bool HasPermission (string permisionName);
		bool HasPermission (int permisionID);

		bool HasPermission (IRequestPermissions requesPermisision);
		bool HasPermission (IRequestPermissions2 requesPermisision);
	}
}
