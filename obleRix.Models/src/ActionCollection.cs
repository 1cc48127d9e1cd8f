/*
 * Keeps actions in a list whose order is the order NodeTransition.Start runs them. Actions can be
 * reached by position or by ActionName, added, removed, cleared and enumerated, and nothing stops
 * duplicates.
 */
using System;
using System.Collections;
using System.Collections.Generic;


namespace PortalBuilder.Model
{
    /// <summary>
    /// 流程节点事件的集合.
    /// </summary>
    public class ActionCollection : IActionCollection
    { 
        private List<IAction> m_ActionCollection = new List<IAction>();

        public ActionCollection()
        { 
        }

        #region IActionCollection 成员

        public IAction this[int Index]
        {
            get
            {
                return m_ActionCollection[Index];
            }
            set
            {
                // Replacing an entry changes which action runs at that step of Start.
                m_ActionCollection[Index] = value;
            }
        }

        /// <summary>
        /// Matches ActionName linearly and case-sensitively, returning the first match or null.
        /// CAction defaults the name to "Action", so several actions may share that name and only
        /// the first is found.
        /// </summary>
        public IAction this[string Name]
        {
            get
            {
                IAction iAction = null;
                foreach (IAction action in m_ActionCollection)
                {
                    if (action.ActionName == Name)
                    {
                        iAction = action; break;
                    }
                }
                return iAction;
            }
        }

        public void Add(IAction Action)
        {
            m_ActionCollection.Add(Action);
        }

        public bool Contains(IAction Action)
        {

            return m_ActionCollection.Contains(Action);

        }

        public void Remove(IAction Action)
        {
            m_ActionCollection.Remove(Action);
        }

        public void RemoveAt(int Index)
        {
            m_ActionCollection.RemoveAt(Index);
        }

        public void Clear()
        {

            m_ActionCollection.Clear();
        }

        #endregion

        #region IEnumerable<IAction> 成员

        /// <summary>
        /// 事件枚举实例.
        /// </summary>
        /// <returns></returns>
        public IEnumerator<IAction> GetEnumerator()
        {
            return m_ActionCollection.GetEnumerator();
        }

        #endregion

        #region IEnumerable 成员

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            // Both enumerators walk the same list, in the same order.
            return GetEnumerator();
        }

        #endregion
    }
}
