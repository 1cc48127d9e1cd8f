/*
 * Permission contract of ID, name and description; it is IDisposable, and Permission meets that
 * with an empty Dispose.
 */
using System;

namespace PortalBuilder.Model
{
    public interface IPermission : IDisposable
    {
        int PermissionID
        {
            get;
            set;
        }

        string Name
        {
            get;
            set;
        }

        string Description
        {
            get;
            set;
        }
    }
}
