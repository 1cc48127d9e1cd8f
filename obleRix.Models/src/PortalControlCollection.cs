/*
 * Keeps the controls placed on one page in insertion order and ties each one to that page. The
 * owning page is fixed at construction. Adding through Add sets a control's ParentPage to that
 * page, and removing by object or by UMID sets ParentPage back to null. Lookups by position, by
 * UMID and by ModelName all walk the same list, and the name and UMID searches stop at the first
 * match.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace PortalBuilder.Model
{
    /// <summary>
    /// 保证控件实体的搜集.
    /// </summary>
    [Serializable]
    public class PortalControlCollection : IPortalControlCollection
    {
        /// <summary>
        /// 搜集集合.
        /// </summary>
        private List<IPortalControl> m_Controls = new List<IPortalControl>();
        /// <summary>
        /// This is the owning page given to every control added through Add; it is null if the
        /// constructor received null.
        /// </summary>
        private IPortalPage m_Parent = null;
        public PortalControlCollection(IPortalPage parent)
        {
            m_Parent = parent;
        }

        #region IPortalControlCollection 成员

        /// <summary>
        /// 添加控件实体
        /// </summary>
        /// <param name="control"></param>
        public void Add(IPortalControl control)
        {
            // ParentPage is set before the control joins the list, so a null control throws here
            // and the list stays unchanged.
            control.ParentPage =  m_Parent;
            m_Controls.Add(control);

        }
        /// <summary>
        /// 移除控件实体
        /// </summary>
        /// <param name="control"></param>
        public void Remove(IPortalControl control)
        {
            m_Controls.Remove(control);
            control.ParentPage = null;
        }
        /// <summary>
        /// 按位置索引控件实体.
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public IPortalControl this[int index]
        {
            get
            {
                return m_Controls[index];
            }
        }

        /// <summary>
        /// Performs a linear search by UMID and removes only the first control with that value,
        /// also clearing its ParentPage. An unknown UMID leaves the collection unchanged. Returning
        /// right away stops the loop from running on over a list it has just changed.
        /// </summary>
        public void Remove(string umid)
        {
            for (int i = 0; i < this.Count; i++)
            {
                IPortalControl iTempControl = this[i];
                if (iTempControl.UMID == umid)
                {
                    this.Remove(iTempControl);
                    return;
                }
            }
        }

        #endregion

        #region IEnumerable<IPortalControl> 成员

        /// <summary>
        /// Returns the first control whose ModelName equals the given name exactly, or null when
        /// none does. Names are not forced to be unique, so later duplicates cannot be reached this
        /// way.
        /// </summary>
        public IPortalControl this[string controlName]
        {
            get
            {
                foreach (IPortalControl pc in m_Controls)
                    if (pc.ModelName == controlName)
                        return pc;
                return null;
            }
        }


        public IEnumerator<IPortalControl> GetEnumerator()
        {
            return m_Controls.GetEnumerator();
        }
        #endregion

        #region IEnumerable 成员

        IEnumerator IEnumerable.GetEnumerator()
        {
            return m_Controls.GetEnumerator();
        }

        #endregion

        #region IList 成员

        /// <summary>
        /// Forwards to the typed Add, so the control also gets its ParentPage. The returned index
        /// is the last position because Add always appends.
        /// </summary>
        public int Add(object value)
        {
            this.Add(value as IPortalControl);
            return m_Controls.Count - 1;
        }

        public void Clear()
        {
            m_Controls.Clear();
        }

        public bool Contains(object value)
        {
            return m_Controls.Contains((IPortalControl)value);
        }

        public int IndexOf(object value)
        {
            return m_Controls.IndexOf((IPortalControl)value);
        }

        public void Insert(int index, object value)
        {
            m_Controls.Insert(index, (IPortalControl)value);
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
            m_Controls.Remove((IPortalControl)value);
            ((IPortalControl)value).ParentPage = null; 
        }

        public void RemoveAt(int index)
        {
            m_Controls.RemoveAt(index);
        }

        object IList.this[int index]
        {
            get
            {
                return m_Controls[index];

            }
            set
            {

                m_Controls[index] = (IPortalControl)value;

            }
        }

        #endregion

        #region ICollection 成员

        /// <summary>
        /// Copies element by element with SetValue, so the target can be any array whose element
        /// type accepts the controls, such as object[]. The array needs room from index onwards.
        /// </summary>
        public void CopyTo(Array array, int index)
        {
            for (int i = 0; i < m_Controls.Count; i++)
            {
                array.SetValue(m_Controls[i], index + i);
            }
        }

        public int Count
        {
            get { return m_Controls.Count; }
        }

        public bool IsSynchronized
        {
            get { return false; }
        }

        public object SyncRoot
        {
            get { return this; }
        }

        #endregion

        #region ICloneable 成员

        /// <summary>
        /// 克隆数据采集集合.
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            PortalControlCollection pcc = this.MemberwiseClone() as PortalControlCollection;
            pcc.m_Controls = new List<IPortalControl>(m_Controls);
            return pcc;
        }
        #endregion
    }
}
