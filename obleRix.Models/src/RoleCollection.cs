/*
 * Keeps roles in a list in insertion order and lets callers reach them by position or by name,
 * count them, clear them and enumerate them. Nothing stops the same role, or two roles with one
 * name, from being added; the name lookup returns the first match. Dispose clears the list and
 * drops it, after which every member that touches the list throws.
 */
using System;
using System.Collections.Generic;

namespace PortalBuilder.Model
{
    /// <summary>
    /// 实现角色模型集合.
    /// </summary>
    public class RoleCollection : IRoleCollection
    {
        private List<IRole> m_Roles = new List<IRole>();
        public RoleCollection()
        {
            
        }

        #region IRoleCollection 成员

        /// <summary>
        /// 向模型角色集合中添加角色.
        /// </summary>
        /// <param name="iRole"></param>
        public void Add(IRole iRole)
        {
            m_Roles.Add(iRole);
        }

        /// <summary>
        /// 向模型角色集合中移除角色.
        /// </summary>
        /// <param name="iRole"></param>
        public void Remove(IRole iRole)
        {
            m_Roles.Remove(iRole);
        }

        /// <summary>
        /// 角色集合数量.
        /// </summary>
        public int Count
        {
            get
            {
                return m_Roles.Count;
            }
        }

        /// <summary>
        /// 清除角色集合.
        /// </summary>
        public void Clear()
        {
            m_Roles.Clear();
        }
        /// <summary>
        /// 根据位置获得角色实体.
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public IRole this[int index]
        {
            get
            {
                return m_Roles[index];
            }
            // Replaces the role at an existing position; an index equal to Count is rejected by
            // the list.
            set
            { 
                m_Roles[index] = value;
            }
        }

        /// <summary>
        /// 根据角色名获得角色实体.
        /// </summary>
        /// <param name="roleName"></param>
        /// <returns></returns>
        public IRole this[string roleName]
        {
            // Compares Name exactly and case-sensitively. It returns null when no role matches, so
            // callers must check the result before use.
            get
            {
                IRole iRole = null;

                foreach (IRole jrole in m_Roles)
                    if (jrole.Name == roleName) { iRole = jrole; break; }

                return iRole;
            }
        }
        #endregion

        #region IDisposable 成员

        /// <summary>
        /// 释放角色集合资源.
        /// </summary>
        public void Dispose()
        {
            m_Roles.Clear();
            m_Roles = null;
        }

        #endregion

        #region IEnumerable<IRole> 成员

        /// <summary>
        /// 获得可枚举的角色集合实例.
        /// </summary>
        /// <returns></returns>
        public IEnumerator<IRole> GetEnumerator()
        {
            return m_Roles.GetEnumerator();
        }

        #endregion

        #region IEnumerable 成员

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            // Routes to the generic enumerator, so both forms walk the same list.
            return this.GetEnumerator();
        }

        #endregion
    }
}
