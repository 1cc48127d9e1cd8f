/*
 * Contract for a disposable, enumerable set of user accounts that can be read by index or account
 * name.
 */
using System;
using System.Collections.Generic;

namespace PortalBuilder.Model
{
    /// <summary>
    /// User account collection interface
    /// </summary>
    public interface IUserAccountCollection : IDisposable, IEnumerable<IUserAccount>
    {
        void Add(IUserAccount iUserAccount);

        void Remove(IUserAccount iUserAccount);

        int Count { get;} 

        void Clear();

        IUserAccount this[int index]
        {
            get;
            set;
        }

        /// <summary>
        /// Lookup by account name is read-only, while the index form also allows replacing an
        /// entry.
        /// </summary>
        IUserAccount this[string accountName] { get; }
    }
}
