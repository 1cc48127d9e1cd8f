/*
 * Models one cell of a row: the column it belongs to, its value, and a flag that is set whenever
 * the value is assigned. Reading the value converts it on demand to the CLR type that
 * ColumnDataType gives for the column's DataType. When the stored value is null, reading fills in
 * that type's default.
 */
using System;

namespace PortalBuilder.Model
{
    /// <summary>
    /// 实现单元格信息.
    /// </summary>
    [Serializable]
    public class DGRowItem : IDGRowItem
    { 
        private IDGColumn m_DGColumn;

        private bool m_IsModify;

        private object m_Value;

        public DGRowItem()
        {
            m_DGColumn = new DGColumn ();
            m_IsModify = false;
            m_Value = null;
        }

        #region IDGRowItem 成员

        public IDGColumn DGColumn
        {
            get
            {
                return m_DGColumn;
            }
            set
            {
                m_DGColumn = value;
            }
        }

        public bool IsModify
        {
            get
            {
                return m_IsModify;
            }
            set
            {
                m_IsModify = value;
            }
        }

        /// <summary>
        /// 对值进行一个安全性处理.
        /// </summary>
        public object Value
        {
            get
            {
                if (m_Value == null)
                {
                    m_Value = ColumnDataType.GetDefaultValue(this.DGColumn.DataType);
                }
                // Conversion goes through the value's text, and the converted value replaces the
                // stored one. For example, an int 5 in a String column is returned as "5". Empty
                // text is first swapped for the column default, whose text is then converted the
                // same way. Reading never sets IsModify.
                if (m_Value.GetType() != this.CellType)
                {
                    if (string.IsNullOrEmpty(m_Value.ToString())) m_Value = ColumnDataType.GetDefaultValue(this.DGColumn.DataType);
                    m_Value = Convert.ChangeType(m_Value.ToString(), this.CellType);
                }
                return m_Value;

            }
            set
            {
                m_Value = value;
                this.IsModify = true; //如果Value有设置,则IsModify就置位是true.
            }
        }

        protected System.Type CellType
        {
            get
            {
                return ColumnDataType.GetStrongType(this.DGColumn.DataType);
            }
        }
        #endregion

     }
}
