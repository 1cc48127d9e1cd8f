using PortalBuilder.Base;
using PortalBuilder.Model;

namespace PortalBuilder.PortalServices
{
    /// <summary>
    /// Permission service check user's permission for garroRen
    /// </summary>
    public interface IPermissionService
    {
        /// <summary>
        /// Haves the permission.
        /// </summary>
        /// <param name="userAccount">The user account.</param>
        /// <param name="permisionName">Name of the permision.</param>
        /// <returns></returns>
        ServiceReturn<bool> HasPermission(string userAccount, string permisionName);

        /// <summary>
        /// Haves the permission.
        /// </summary>
        /// <param name="userAccount">The user account.</param>
        /// <param name="requesPermisision">The reques permisision.</param>
        /// <returns></returns>
        ServiceReturn<bool> HasPermission(string userAccount, IRequestPermissions requesPermisision);

        /// <summary>
        /// Haves the permission2.
        /// </summary>
        /// <param name="userAccount">The user account.</param>
        /// <param name="requesPermisision">The reques permisision.</param>
        /// <returns></returns>
        ServiceReturn<bool> HasPermission(string userAccount, IRequestPermissions2 requesPermisision);
    }
}
