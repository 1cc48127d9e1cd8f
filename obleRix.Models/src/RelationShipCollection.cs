/*
 * Keeps relationships in a list in insertion order, behind both a typed API and the non-generic
 * IList and ICollection members. The typed Add returns the new item's position as found by
 * IndexOf, while the IList Add returns the last position. Enumeration is non-generic and yields
 * the stored relationships as objects.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace PortalBuilder.Model
{
    /// <summary>
    /// 实现数据集之间的关联模型的集合.
    /// </summary>
    public class RelationShipCollection : IRelationShipCollection
    {
        private List<IRelationShip> m_RelationShips;
        public RelationShipCollection()
        {
            m_RelationShips = new List<IRelationShip>();
        }

        #region IRelationShipCollection 成员

        /// <summary>
        /// 根据位置获得关联模型
        /// </summary>
        public IRelationShip this[int index]
        {
            get
            {
                return m_RelationShips[index];
            }
        }

        /// <summary>
        /// 添加关联模型.
        /// </summary>
        /// <param name="iRelationShip"></param>
        /// <returns></returns>
        public int Add(IRelationShip iRelationShip)
        {
            m_RelationShips.Add(iRelationShip);
            // IndexOf finds the first equal item, so adding a relationship already in the list
            // returns its earlier position rather than the new last one. For a list holding A,
            // adding A again returns 0 while Count becomes 2.
            return m_RelationShips.IndexOf(iRelationShip);
        }

        /// <summary>
        /// 移除关联模型.
        /// </summary>
        /// <param name="iRelationShip"></param>
        public void Remove(IRelationShip iRelationShip)
        {
            m_RelationShips.Remove(iRelationShip);
        }

        /// <summary>
        /// 根据位置移除关联模型.
        /// </summary>
        /// <param name="index"></param>
        public void RemoveAt(int index)
        {
            m_RelationShips.RemoveAt(index);
        }

        /// <summary>
        /// 关联模型搜索.
        /// </summary>
        /// <param name="parentDataGroup"></param>
        /// <returns></returns>
        public IRelationShipCollection QueryChildren(string parentDataGroup)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        #endregion

        #region IEnumerable 成员

        /// <summary>
        /// 返回枚举值.
        /// </summary>
        /// <returns></returns>
        public IEnumerator GetEnumerator()
        {
            return m_RelationShips.GetEnumerator();
        }

        #endregion

        #region IList 成员

        /// <summary>
        /// Returns Count - 1, the position of the item just appended, even when an equal item sits
        /// earlier in the list.
        /// </summary>
        public int Add(object value)
        {
            m_RelationShips.Add((IRelationShip)value);
            return m_RelationShips.Count - 1;
        }

        public void Clear()
        {
            m_RelationShips.Clear();
        }

        public bool Contains(object value)
        {
            return  m_RelationShips.Contains((IRelationShip)value);
        }

        public int IndexOf(object value)
        {
            return m_RelationShips.IndexOf((IRelationShip)value);
        }

        public void Insert(int index, object value)
        {
            m_RelationShips.Insert(index, (IRelationShip)value);
        }

        public bool IsFixedSize
        {
            get { return false; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public void Remove(object value)
        {
            m_RelationShips.Remove((IRelationShip)value);
        }

        object IList.this[int index]
        {
            get
            {
                return m_RelationShips[index];
            }
            // Replaces the item at an existing index. A non-null value that is not a relationship
            // fails the cast with InvalidCastException before anything changes.
            set
            {
                m_RelationShips[index] = (IRelationShip)value;
            }
        }

        #endregion

        #region ICollection 成员

        public void CopyTo(Array array, int index)
        {
            ((ICollection)m_RelationShips).CopyTo(array, index);

        }

        public int Count
        {
            get { return m_RelationShips.Count; }
        }

        public bool IsSynchronized
        {
            // Reports no synchronization; SyncRoot is the collection itself, for callers that lock
            // around it.
            get { return false; }
        }

        public object SyncRoot
        {
            get { return this; }
        }

        #endregion
    }
}
