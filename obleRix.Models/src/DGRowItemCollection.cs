/*
 * Holds the cells of one data row in a dictionary keyed by column name, or by an alias when AddEx
 * is used. The typed members let callers reach a cell by position, by column object or by name,
 * and add or remove cells without giving a key. For serialization the cells are written as a plain
 * array under "Items". The deserializing constructor then rebuilds the keys from each cell's
 * column name, so a cell added under an alias comes back under its column name.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace PortalBuilder.Model
{
    /// <summary>
    /// 实现记录某一条记录的集合。
    /// </summary>
    [Serializable]
    public class DGRowItemCollection : Dictionary<string, IDGRowItem>,  IDGRowItemCollection, ISerializable
    {
        public DGRowItemCollection()
            : base()
        { }

        /// <summary>
        /// Each cell is re-added by its column name, so two cells sharing a column name make Add
        /// throw during deserialization.
        /// </summary>
        public DGRowItemCollection(SerializationInfo info, StreamingContext context)
        {
            IDGRowItem[] items = (IDGRowItem[])info.GetValue("Items", typeof(IDGRowItem[]));
            if (items != null)
            {
                foreach (IDGRowItem item in items)
                {
                    this.Add(item);
                }
            }
        }

        #region IDGRowItemCollection 成员
        /// <summary>
        /// 根据位置获得记录列.
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public IDGRowItem this[int index]
        {
            // Walks the dictionary's values from the start until it reaches the index, so a
            // position follows the dictionary's enumeration order and costs one step per position.
            // For index 2, the loop moves three times and ends on the third value.
            get
            {
                IEnumerator<IDGRowItem> dgEnumerator
                    = this.Values.GetEnumerator();

                int i = -1;

                while (index > i)
                {
                    dgEnumerator.MoveNext();
                    i++;
                }

                return dgEnumerator.Current;
            }
        }
        /// <summary>
        /// 根据DGColumn 对象获得记录列. 
        /// </summary>
        /// <param name="iDGColumn"></param>
        /// <returns></returns>
        public IDGRowItem this[IDGColumn iDGColumn]
        {
            get
            {
                return this[iDGColumn.Name];
            }
        }

        public void Add(IDGRowItem iDGRowItem)
        {
            this.Add(iDGRowItem.DGColumn.Name, iDGRowItem);
        }

        public void AddEx(IDGRowItem iDGRowItem, string alias)
        {
            this.Add(alias, iDGRowItem);
        }

        public void Remove(IDGRowItem iDGRowItem)
        {
            string key = iDGRowItem.DGColumn.Name;
            foreach (KeyValuePair<string, IDGRowItem> pair in this)
            {
                if (object.ReferenceEquals(pair.Value, iDGRowItem))
                {
                    key = pair.Key;
                    break;
                }
            }
            this.Remove(key);
        }

        public void RemoveAt(int index)
        {
            this.Remove(this[index]);
        }

        #endregion
        #region ISerializable 成员

        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            IDGRowItem[] items = new IDGRowItem[this.Values.Count];

            this.Values.CopyTo(items, 0);

            info.AddValue("Items", items, typeof(IDGRowItem[]));
        }

        #endregion
    }


}
