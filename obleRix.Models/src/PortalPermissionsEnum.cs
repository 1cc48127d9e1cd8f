using System;

namespace PortalBuilder.Model
{
    /// <summary>
    /// Enum Object presened the database operation type
    /// </summary>
    public enum PortalPermissionsEnum { Access = 1000, Read = 1001, Insert = 1002, Delete = 1003, Update = 1004 }
}
