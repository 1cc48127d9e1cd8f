using System;
using System.Collections.Generic;

namespace PortalBuilder.Model
{
    /// <summary>
    /// A view over several data groups: the groups it joins, the relations that join them, the
    /// columns it shows with their aliases and sort order, and the group that leads.
    /// </summary>
    [Serializable]
    public class DataViewGroup : DataGroup, IDataViewGroup
    {
        protected IDataGroupCollection m_DataGroups = new DataGroupCollection();
        protected IRelationShipCollection m_Relations = new RelationShipCollection();
        protected IDictionary<string, string> m_Aliases = new Dictionary<string, string>();
        protected IDictionary<string, SortType> m_SortDGColumn = new Dictionary<string, SortType>();
        protected string m_LeadingDataGroup = string.Empty;

        public DataViewGroup()
        {
            // The columns stay with the groups they come from.
            m_DGColumns = new DGColumnCollection();
        }

        public IDataGroupCollection DataGroups
        {
            get { return m_DataGroups; }
            set { m_DataGroups = value; }
        }

        IDGColumnCollection IDataViewGroup.DGColumns
        {
            get { return m_DGColumns; }
            set { m_DGColumns = (DGColumnCollection)value; }
        }

        public IRelationShipCollection Relations
        {
            get { return m_Relations; }
            set { m_Relations = value; }
        }

        /// <summary>
        /// The alias of each column, keyed "DataGroup.Column".
        /// </summary>
        public IDictionary<string, string> Aliases
        {
            get { return m_Aliases; }
            set { m_Aliases = value; }
        }

        public IDictionary<string, SortType> SortDGColumn
        {
            get { return m_SortDGColumn; }
            set { m_SortDGColumn = value; }
        }

        public string LeadingDataGroup
        {
            get { return m_LeadingDataGroup; }
            set { m_LeadingDataGroup = value; }
        }

        /// <summary>
        /// The column's alias, or null when it has none.
        /// </summary>
        public string GetAlias(IDGColumn column)
        {
            string alias = null;
            if (column.DataGroup != null)
                m_Aliases.TryGetValue(column.DataGroup.Name + "." + column.Name, out alias);
            return alias;
        }

        public new IDataViewGroup Clone()
        {
            DataViewGroup copy = (DataViewGroup)MemberwiseClone();
            copy.m_DGColumns = new DGColumnCollection();
            copy.m_DGColumns.AddRange(m_DGColumns);
            copy.m_DataGroups = (IDataGroupCollection)m_DataGroups.Clone();
            copy.m_Aliases = new Dictionary<string, string>(m_Aliases);
            copy.m_SortDGColumn = new Dictionary<string, SortType>(m_SortDGColumn);
            copy.m_Rows = new DGRowCollection();
            copy.m_PermissionItems = new List<IRequestPermissionItem>();
            foreach (IRequestPermissionItem item in m_PermissionItems)
                copy.m_PermissionItems.Add((IRequestPermissionItem)item.Clone());
            return copy;
        }

        IDataGroup IDataGroup.Clone()
        {
            return Clone();
        }
    }
}
