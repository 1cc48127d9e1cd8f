using System;
using System.Collections.Generic;

namespace PortalBuilder.Model
{
    /// <summary>
    /// Interface to define permittion item and permittion item list.
    /// </summary>
    public interface IRequestPermissionItem : ICloneable
    {
        /// <summary>
        /// Values such as those in PortalPermissionsEnum, for example Read = 1001.
        /// </summary>
        int PermissionID { get; set; }
        /// <summary>
        /// Getter only, so callers edit the list in place.
        /// </summary>
        List<int> Roles { get; }
    }

}
