/*
 * Contract for a disposable, enumerable set of roles with a count, add, remove, clear and lookup
 * by index or role name.
 */
using System;
using System.Collections.Generic;

namespace PortalBuilder.Model
{
    public interface IRoleCollection : IDisposable ,IEnumerable<IRole>
    {
        void Add(IRole iRole);

        void Remove(IRole iRole);

        int Count { get;}

        void Clear();

        IRole this[int index] { get; set;}

        IRole this[string roleNAme] { get;}
    }
}
