using System;
using System.Collections.Generic;

namespace PortalBuilder.Model
{
    /// <summary>
    /// A data group (a table of the portal): its columns, its rows and the permissions that guard
    /// it. Every group the user makes starts with the default columns that the runtime fills in
    /// when it inserts a row.
    /// </summary>
    [Serializable]
    public class DataGroup : CBaseModel, IDataGroup
    {
        protected string m_Name = string.Empty;
        protected DGColumnCollection m_DGColumns;
        protected IDGRowCollection m_Rows = new DGRowCollection();
        protected bool m_IsExternal = false;
        protected List<IRequestPermissionItem> m_PermissionItems = new List<IRequestPermissionItem>();

        public DataGroup()
        {
            m_DGColumns = new DGColumnCollection(this);
        }

        public DataGroup(string name, params IDGColumn[] columns)
            : this()
        {
            Name = name;
            foreach (IDGColumn column in columns)
                AddColumn(column);
        }

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; m_ModelName = value; }
        }

        public IDGColumn this[int index]
        {
            get { return m_DGColumns[index]; }
        }

        public IDGColumn this[string name]
        {
            get { return m_DGColumns[name]; }
        }

        public virtual IDGColumnCollection DGColumns
        {
            get { return m_DGColumns; }
        }

        public IDGRowCollection Rows
        {
            get { return m_Rows; }
            set { m_Rows = value; }
        }

        /// <summary>
        /// A new row with an item for every column; it is not added to Rows.
        /// </summary>
        public IDGRow NewRow()
        {
            return new DGrow(this);
        }

        public void AddColumn(IDGColumn iDGColumn)
        {
            iDGColumn.DataGroup = this;
            DGColumns.Add(iDGColumn);
        }

        public bool IsExternal
        {
            get { return m_IsExternal; }
            set { m_IsExternal = value; }
        }

        public IDGColumn[] PKColumns
        {
            get
            {
                List<IDGColumn> keys = new List<IDGColumn>();
                foreach (IDGColumn column in DGColumns.FindPrimaryKey())
                    keys.Add(column);
                return keys.ToArray();
            }
        }

        public List<IRequestPermissionItem> PermissionItems
        {
            get { return m_PermissionItems; }
        }

        /// <summary>
        /// A copy with copies of the columns and the permissions, and no rows.
        /// </summary>
        public IDataGroup Clone()
        {
            DataGroup copy = (DataGroup)MemberwiseClone();
            copy.m_DGColumns = new DGColumnCollection(copy);
            foreach (IDGColumn column in DGColumns)
                copy.m_DGColumns.Add(column.Clone());
            copy.m_Rows = new DGRowCollection();
            copy.m_PermissionItems = new List<IRequestPermissionItem>();
            foreach (IRequestPermissionItem item in m_PermissionItems)
                copy.m_PermissionItems.Add((IRequestPermissionItem)item.Clone());
            return copy;
        }

        object ICloneable.Clone()
        {
            return ((IDataGroup)this).Clone();
        }

        /// <summary>
        /// The columns every data group starts with: the row's archive number, who inserted it and
        /// when, and who last updated it and when.
        /// </summary>
        public static IEnumerable<IDGColumn> CreateDefaultColumns()
        {
            DGColumn rowID = new DGColumn(DefaultColumns.RowID, ColumnDataType.Int32);
            rowID.IsPrimaryKey = true;
            rowID.AllowDBNull = false;
            yield return rowID;
            yield return new DGColumn(DefaultColumns.InsertAccount, ColumnDataType.String);
            yield return new DGColumn(DefaultColumns.InsertDate, ColumnDataType.DateTime);
            yield return new DGColumn(DefaultColumns.UpdateAccount, ColumnDataType.String);
            yield return new DGColumn(DefaultColumns.UpdateDate, ColumnDataType.DateTime);
        }

        /// <summary>
        /// The names of the default columns.
        /// </summary>
        public static class DefaultColumns
        {
            public const string RowID = "RowID";
            public const string InsertAccount = "InsertAccount";
            public const string InsertDate = "InsertDate";
            public const string UpdateAccount = "UpdateAccount";
            public const string UpdateDate = "UpdateDate";

            public static bool IsDefaultColumn(string columnName)
            {
                return columnName == RowID || columnName == InsertAccount || columnName == InsertDate
                    || columnName == UpdateAccount || columnName == UpdateDate;
            }
        }
    }
}
