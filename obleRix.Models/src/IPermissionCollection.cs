/*
 * Contract behind PermissionCollection: a disposable, enumerable permission list that can be read
 * and written by position and read by name.
 */
using System;
using System.Collections.Generic;

namespace PortalBuilder.Model
{
    public interface IPermissionCollection : IDisposable, IEnumerable<IPermission>
    {
        void Add(IPermission iPermission);

        void Remove(IPermission iPermission);

        int Count { get; }

        void Clear();

        IPermission this[int index] { get; set; }

        IPermission this[string permissiontName] { get; }
    }
}
