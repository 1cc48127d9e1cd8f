/*
 * Keeps portal pages in one ordered list and offers it through a typed API and through the
 * non-generic IList, so list-based code can use it too. Every member passes through to the private
 * list. Lookups by UMID scan from the front and take the first match. The UMID setter swaps that
 * page for a new one at the same position.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace PortalBuilder.Model
{
    public class PortalPageCollection : IEnumerable<IPortalPage>, IList
    {
        private List<IPortalPage> m_Pages = new List<IPortalPage>();

        public void Add(IPortalPage page)
        {
            m_Pages.Add(page);
        }

        public void Remove(IPortalPage page)
        {
            m_Pages.Remove(page);
        }

        /// <summary>
        /// Throws ArgumentOutOfRangeException from the list when the index is outside 0..Count-1,
        /// whereas the UMID indexer returns null for a miss.
        /// </summary>
        public IPortalPage this[int index]
        {
            get 
            {
                return m_Pages[index];
            }
        }

        /// <summary>
        /// Compares UMIDs with ordinal, case-sensitive equality and returns null when nothing
        /// matches; if two pages share a UMID, only the earlier one can be reached by this key.
        /// </summary>
        public IPortalPage this[string umid]
        {
            get 
            {
                foreach (IPortalPage page in m_Pages)
                {
                    if (page.UMID == umid) return page;
                }
                return null;
            }
            // Removes the first matching page and inserts the new value at its old index, so order
            // is kept: pages A, B, C with B matching become A, value, C. When no page matches, the
            // assignment changes nothing and does not append.
            set
            {
                // check retrieve index
                IPortalPage oldPage = null;
                foreach (IPortalPage page in m_Pages)
                {
                    if (page.UMID == umid)
                    {
                        oldPage = page;
                        break;
                    }
                }
                if (oldPage != null)
                {
                    int i = m_Pages.IndexOf(oldPage);
                    m_Pages.Remove(oldPage);
                    m_Pages.Insert(i, value);
                }
            }
        }

        public int Count
        {
            get {
                return m_Pages.Count;
            }
        }

        public IEnumerator<IPortalPage> GetEnumerator()
        {
            return m_Pages.GetEnumerator();
        }

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return m_Pages.GetEnumerator();
        }

        #endregion


        #region IList Members

        /// <summary>
        /// The as cast stores an object that is not an IPortalPage as a null entry; the returned
        /// index is the last slot, Count - 1.
        /// </summary>
        int IList.Add(object value)
        {
            m_Pages.Add(value as IPortalPage);
            return m_Pages.Count - 1;
        }

        void IList.Clear()
        {
            m_Pages.Clear();
        }

        bool IList.Contains(object value)
        {
            return m_Pages.Contains(value as IPortalPage);
        }

        int IList.IndexOf(object value)
        {
            return m_Pages.IndexOf(value as IPortalPage);
        }

        void IList.Insert(int index, object value)
        {
            m_Pages.Insert(index, value as IPortalPage);
        }

        bool IList.IsFixedSize
        {
            get { return false; }
        }

        bool IList.IsReadOnly
        {
            get { return false; }
        }

        void IList.Remove(object value)
        {
            m_Pages.Remove(value as IPortalPage);
        }

        void IList.RemoveAt(int index)
        {
            m_Pages.RemoveAt(index);
        }

        object IList.this[int index]
        {
            get
            {
                return m_Pages[index];
            }
            set
            {
                m_Pages[index] = value as IPortalPage;
            }
        }

        #endregion

        #region ICollection Members

        void ICollection.CopyTo(Array array, int index)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        int ICollection.Count
        {
            get { return m_Pages.Count; }
        }

        bool ICollection.IsSynchronized
        {
            get { return false; }
        }

        object ICollection.SyncRoot
        {
            get { return this; }
        }

        #endregion

    }
}
