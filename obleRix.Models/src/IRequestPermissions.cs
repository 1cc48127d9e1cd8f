using System.Collections.Generic;

namespace PortalBuilder.Model
{
    /// <summary>
    /// Interface to define the object which support the permissions set employed by content showing.
    /// </summary>
    public interface IRequestPermissions
    {
        /// <summary>
        /// Permission collection, described the permissions which be requested by content showing.
        /// </summary>
        List<int> Permissions { get; }
    }

    /// <summary>
    /// Interface that contains more informations, for specific role mapping.
    /// </summary>
    public interface IRequestPermissions2
    {
        /// <summary>
        /// Unlike IRequestPermissions, each item pairs a permission ID with the roles it maps to.
        /// </summary>
        List<IRequestPermissionItem> PermissionItems { get; }
    }
}
