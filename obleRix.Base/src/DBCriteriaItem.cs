/*
 * Describes one criteria condition: a column, a comparison operator, a value, and the connecting
 * Operator written before it. The Operator setter pads its value with spaces, so it renders and
 * compares like the OperatorValues constants. Clone makes a shallow copy.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;

namespace PortalBuilder.Base
{
	[Serializable()]
	public class DBCriteriaItem : ICloneable
	{

		#region Member
		private string m_ColumnName = string.Empty;
		private string m_Value = null;
		private string m_ValueOperator = string.Empty;
		private string m_Operator = string.Empty;
		#endregion
		#region Ctor
		/// <summary>
		/// Default Constructor
		/// </summary>
		public DBCriteriaItem()
		{
		}

		public DBCriteriaItem(string columnName)
			: this()
		{
			m_ColumnName = columnName;
		}
		#endregion

		#region Properties
		public string ColumnName
		{
			get { return m_ColumnName; }
			set { m_ColumnName = value; }
		}
		public string Value
		{
			get { return m_Value; }
			set { m_Value = value; }
		}
		public string ValueOperator
		{
			get { return m_ValueOperator; }
			set { m_ValueOperator = value; }
		}
		public string Operator
		{
			get { return m_Operator; }
			set
			{
				m_Operator = value;
				// Example: "AND" becomes " AND ", and " ( " stays as it is; null or empty is kept,
				// so an item can have no connector.
				if (!string.IsNullOrEmpty(m_Operator))
				{
					if (!m_Operator.StartsWith(" ")) m_Operator = " " + m_Operator;
					if (!m_Operator.EndsWith(" ")) m_Operator = m_Operator + " ";
				}
			}
		}

		public object Clone()
		{
			// A memberwise copy is enough because all four fields are immutable strings.
			DBCriteriaItem item = this.MemberwiseClone() as DBCriteriaItem;
			return item;
		}

		#endregion
	}
}
