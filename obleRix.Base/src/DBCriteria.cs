/*
 * Holds an ordered list of DBCriteriaItem conditions and renders it as a filter string; the list
 * can also be cloned and serialized. Items live in a DBCriteriaItemsCollection, and the explicit
 * IList and ICollection members forward to it. Serialization writes the items as an array under
 * "Items", and the serialization constructor reads them back. GetCriteriaString joins each item's
 * operator, column, value operator and value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace PortalBuilder.Base
{
	[Serializable()]
	public class DBCriteria : MarshalByRefObject, ISerializable, IList, ICloneable
	{
		#region Members
		private DBCriteriaItemsCollection m_DBCriteriaCollection;
		#endregion
		#region Ctor
		/// <summary>
		/// Default ctor
		/// </summary>
		public DBCriteria()
		{
			m_DBCriteriaCollection = new DBCriteriaItemsCollection();
		}

		/// <summary>
		/// Serialization ctor
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		public DBCriteria(SerializationInfo info, StreamingContext context) : this()
		{
			// A stored null array leaves the criteria empty.
			DBCriteriaItem[] items = (DBCriteriaItem[]) info.GetValue("Items", typeof(DBCriteriaItem[]));
			if (items!=null)
				m_DBCriteriaCollection.AddRange(items);
		}
		#endregion
		#region Properties
		/// <summary>
		/// Gets the itemCollection
		/// </summary>
		public DBCriteriaItemsCollection DBCriteriaItemsCollection
		{
			get { return m_DBCriteriaCollection; }
			set { m_DBCriteriaCollection = value; }
		}
		#endregion
		#region Serialization
		/// <summary>
		/// Serializes this Criteria
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			DBCriteriaItem[] items = new DBCriteriaItem[this.DBCriteriaItemsCollection.Count];
			this.DBCriteriaItemsCollection.CopyTo(items);
			info.AddValue("Items", items, typeof(DBCriteriaItem[]));
		}
		#endregion
		/// <summary>
		/// Check if this criteria item has next
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		public bool HasNext(DBCriteriaItem item)
		{
			// An item not in the list has index -1, so this returns true for it whenever the list
			// has at least one item; an empty list gives -1 < -1, which is false.
			return (m_DBCriteriaCollection.IndexOf(item) < m_DBCriteriaCollection.Count - 1);
		}

		#region IList Member
		int IList.Add(object value)
		{
			// The collection's Add skips items whose ColumnName is empty, and this is reported as
			// -1; Insert and the indexer setter go straight to the list without that check.
			int countBefore = m_DBCriteriaCollection.Count;
			m_DBCriteriaCollection.Add(value as DBCriteriaItem);
			if (m_DBCriteriaCollection.Count == countBefore)
				return -1;
			return m_DBCriteriaCollection.Count - 1;
		}

		void IList.Clear()
		{
			m_DBCriteriaCollection.Clear();
		}

		bool IList.Contains(object value)
		{
			return m_DBCriteriaCollection.Contains(value as DBCriteriaItem);
		}

		int IList.IndexOf(object value)
		{
			return m_DBCriteriaCollection.IndexOf(value as DBCriteriaItem);
		}

		void IList.Insert(int index, object value)
		{
			m_DBCriteriaCollection.Insert(index, value as DBCriteriaItem);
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
			m_DBCriteriaCollection.Remove(value as DBCriteriaItem);
		}

		void IList.RemoveAt(int index)
		{
			m_DBCriteriaCollection.RemoveAt(index);
		}

		object IList.this[int index]
		{
			get
			{
				return m_DBCriteriaCollection[index];
			}
			set
			{
				m_DBCriteriaCollection[index] = value as DBCriteriaItem;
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
			get { return m_DBCriteriaCollection.Count; }
		}

		bool ICollection.IsSynchronized
		{
			get { return false; }
		}

		object ICollection.SyncRoot
		{
			// The criteria object itself is the lock object for callers synchronizing through
			// ICollection.
			get { return this; }
		}

		#endregion

		#region IEnumerable Members

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return this.m_DBCriteriaCollection.GetEnumerator();
		}

		#endregion

		#region ICloneable Members

		public object Clone()
		{
			DBCriteria criteria = new DBCriteria();
			foreach (DBCriteriaItem item in m_DBCriteriaCollection)
				criteria.DBCriteriaItemsCollection.Add(item.Clone() as DBCriteriaItem);
			return criteria;
		}

		#endregion

		public string GetCriteriaString()
		{

			// Example: item A with "=" and 1, then item B with operator " AND ( ", "=" and 2,
			// gives "A=1  AND ( B=2 " plus " ) ", because an opening bracket appeared and no
			// closing-bracket operator did.
			string result = string.Empty;
			int index = 0;
			bool hasL = false;
			bool hasR = false;
			foreach (DBCriteriaItem item in this.DBCriteriaItemsCollection)
			{
				if (index == 0)
				{
					// The first item's operator is written only when it opens a bracket; any other
					// leading connector is dropped.
					if (item.Operator == OperatorValues.LEFT_BRACKET)
					{
						result += string.Format("{0}{1}{2}{3} ", item.Operator, item.ColumnName, item.ValueOperator, item.Value);
						hasL = true;
					}
					else
					{
						result += string.Format("{0}{1}{2} ", item.ColumnName, item.ValueOperator, item.Value);
					}

				}
				else
				{
					result += string.Format("{0}{1}{2}{3} ", item.Operator, item.ColumnName, item.ValueOperator, item.Value);
					switch (item.Operator)
					{
						case OperatorValues.BRACKET_AND_BRACKED:
						case OperatorValues.BRACKET_OR_BRACKED:
						case OperatorValues.OR_BRACKED:
						case OperatorValues.AND_BRACKED:
						case OperatorValues.LEFT_BRACKET:
							hasL = true;
							break;

					}
					switch (item.Operator)
					{
						case OperatorValues.BRACKET_AND:
						case OperatorValues.BRACKET_OR:
							hasR = true;
							break;
					}

				}
				index++;
			}
			// Only one closing bracket is appended, however many groups were opened.
			if (hasL && !hasR)
				result += " ) ";
			return result;
		}
	}
}
