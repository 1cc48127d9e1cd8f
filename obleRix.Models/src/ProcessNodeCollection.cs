/*
 * Keeps a process's nodes in insertion order, with lookup by position or by node Name, plus add,
 * remove, clear and enumeration. Adding a node does not set its Process, and the collection does
 * not check that names are unique.
 */
using System;
using System.Collections.Generic;

namespace PortalBuilder.Model
{
    /// <summary>
    /// 工作流节点集合.
    /// </summary>
    public class ProcessNodeCollection : IProcessNodeCollection
    {
        private List<IProcessNode> m_NodesCollection = new List<IProcessNode>();

        public ProcessNodeCollection()
        { 
        }

        #region IProcessNodeCollection 成员

        public IProcessNode this[int Index]
        {
            get
            {
                return m_NodesCollection[Index];
            }
        }

        public IProcessNode this[string Name]
        {
            get
            {
                // Returns the first node whose Name matches exactly, or null. ProcessNode.Name
                // starts empty, so looking up an empty name finds the first node that was never
                // given a name.
                IProcessNode iPN = null;

                foreach (IProcessNode ipn in m_NodesCollection)
                {
                    if (ipn.Name == Name)
                    { 
                        iPN = ipn; break;
                    }
                }

                return iPN;
            }
        }

        public void Add(IProcessNode ProcessNode)
        {
            m_NodesCollection.Add(ProcessNode);
        }

        public bool Contains(IProcessNode ProcessNode)
        {
            return m_NodesCollection.Contains(ProcessNode);
        }

        public void Remove(IProcessNode ProcessNode)
        {
            // Removes only the first equal node; any transitions that refer to it are left as they
            // are.
            m_NodesCollection.Remove(ProcessNode);
        }

        public void RemoveAt(int Index)
        {
            m_NodesCollection.RemoveAt(Index);
        }

        public void Clear()
        {
            m_NodesCollection.Clear();
        }

        #endregion

        #region IEnumerable<IProcessNode> 成员

        public IEnumerator<IProcessNode> GetEnumerator()
        {
            return m_NodesCollection.GetEnumerator();
        }

        #endregion

        #region IEnumerable 成员

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion
    }
}
