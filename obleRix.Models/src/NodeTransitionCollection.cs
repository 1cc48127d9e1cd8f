/*
 * Keeps transitions in insertion order, with lookup by position or by name, a count, add, remove,
 * clear and enumeration. Both enumerators walk the same list, so the generic and non-generic forms
 * give the same order.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace PortalBuilder.Model
{
    /// <summary>
    /// 转移线路集合.
    /// </summary>
    public class NodeTransitionCollection : INodeTransitionCollection
    {
        private List<INodeTransition> m_NodeTransitionCollection = new List<INodeTransition>();
        public NodeTransitionCollection()
        {
        }

        #region INodeTransitionCollection 成员

        public INodeTransition this[int Index]
        {
            get
            {
                return m_NodeTransitionCollection[Index];
            }
        }

        /// <summary>
        /// 按转移线路名索引.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public INodeTransition this[string name] 
        {
            // Returns the first transition whose Name equals the given one exactly, or null.
            // NodeTransition.Name starts empty, so looking up an empty string finds the first
            // unnamed transition.
            get 
            {
                foreach (INodeTransition nt in m_NodeTransitionCollection )
                    if (nt.Name == name) return nt;
                return null;
            }
        }

        public void Add(INodeTransition NodeTransition)
        {
            // Adding does not set the transition's StartNode, so a caller linking nodes must set
            // it separately.
            m_NodeTransitionCollection.Add(NodeTransition);
        }

        public bool Contains(INodeTransition NodeTransition)
        {
            return m_NodeTransitionCollection.Contains(NodeTransition);
        }

        public void Remove(INodeTransition NodeTransition)
        {
            m_NodeTransitionCollection.Remove(NodeTransition);
        }

        /// <summary>
        /// Throws ArgumentOutOfRangeException for a negative index or for one at or past Count.
        /// </summary>
        public void RemoveAt(int Index)
        {
            m_NodeTransitionCollection.RemoveAt(Index);
        }

        public void Clear()
        {
            m_NodeTransitionCollection.Clear();
        }

        public int Count
        {
            get
            {
                return m_NodeTransitionCollection.Count;
            }
        }
        #endregion

        #region IEnumerable<INodeTransition> 成员



        public IEnumerator<INodeTransition> GetEnumerator()
        {
            return m_NodeTransitionCollection.GetEnumerator();
        }
        #endregion

        #region IEnumerable 成员

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion
    }
}
