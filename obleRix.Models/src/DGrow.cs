/*
 * Builds a row from a data group's columns, with one cell per column, and tracks whether the row
 * is new or modified. Cells are reached by position, by column or by name through the row's item
 * collection.
 */
using System;

namespace PortalBuilder.Model
{
    /// <summary>
    /// A row of a data group: one item a column, and whether the row is new or changed.
    /// </summary>
    [Serializable]
    public class DGrow : IDGRow
    {
        protected DGRowItemCollection m_Items = new DGRowItemCollection();
        protected bool m_IsNew = true;
        protected bool m_IsModify = false;
        [NonSerialized]
        protected IDataGroup m_DataGroup = null;

        public DGrow(IDataGroup dataGroup)
        {
            m_DataGroup = dataGroup;
            foreach (IDGColumn column in dataGroup.DGColumns)
            {
                DGRowItem item = new DGRowItem();
                item.DGColumn = column;
                // The Value setter marks the cell as modified, so the next line clears the flag;
                // reading the value later fills in the type default.
                item.Value = null;
                item.IsModify = false;
                // Cells are keyed by column name, so two columns with the same name make Add
                // throw.
                m_Items.Add(item);
            }
        }

        public bool IsNew
        {
            get { return m_IsNew; }
            set { m_IsNew = value; }
        }

        public bool IsModify
        {
            get { return m_IsModify; }
            set { m_IsModify = value; }
        }

        public IDGRowItem Item(int index)
        {
            return m_Items[index];
        }

        public IDGRowItem Item(IDGColumn iDGColumn)
        {
            return m_Items[iDGColumn];
        }

        public IDGRowItem Item(string columnName)
        {
            return m_Items[columnName];
        }

        public void SetItemValue(string columnName, object value)
        {
            // An unknown name throws before the row flag is set.
            m_Items[columnName].Value = value;
            m_IsModify = true;
        }

        public IDataGroup iDataGroup
        {
            get { return m_DataGroup; }
        }
    }
}
