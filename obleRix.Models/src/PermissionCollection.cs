/*
 * Ordered, serializable list of permissions that can be read by position or by name. The name
 * lookup scans from the start and returns the first match or null. Dispose clears the inner list
 * and then drops it, so every member call after disposing throws NullReferenceException.
 */
using System;
using System.Collections.Generic;

namespace PortalBuilder.Model
{
    [Serializable]
    public class PermissionCollection : IPermissionCollection
    {
        private List<IPermission> m_Permissions = new List<IPermission>();

        public void Add(IPermission iPermission)
        {
            m_Permissions.Add(iPermission);
        }

        public void Remove(IPermission iPermission)
        {
            m_Permissions.Remove(iPermission);
        }

        public int Count
        {
            get { return m_Permissions.Count; }
        }

        public void Clear()
        {
            m_Permissions.Clear();
        }

        /// <summary>
        /// Indexes outside 0..Count-1 throw from the list; the setter replaces an item in place and
        /// cannot append.
        /// </summary>
        public IPermission this[int index]
        {
            get
            {
                return m_Permissions[index];
            }
            set
            {
                m_Permissions[index] = value;
            }
        }

        /// <summary>
        /// Matches names with ordinal, case-sensitive equality; when two permissions share a name,
        /// only the earlier one is returned.
        /// </summary>
        public IPermission this[string permissiontName]
        {
            get
            {
                IPermission iPermission = null;
                foreach (IPermission permission in m_Permissions)
                {
                    if (permission.Name == permissiontName)
                    {
                        iPermission = permission;
                        break;
                    }
                }
                return iPermission;
            }
        }


        #region IDisposable Members

        /// <summary>
        /// The contained permissions are not disposed here; only the list is emptied and released.
        /// </summary>
        public void Dispose()
        {
            m_Permissions.Clear();
            m_Permissions = null;
        }

        #endregion

        #region IEnumerable<IPermission> Members

        public IEnumerator<IPermission> GetEnumerator()
        {
            return m_Permissions.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        /// <summary>
        /// Goes through the typed GetEnumerator, so both enumeration paths share one
        /// implementation.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        #endregion
    }
}
