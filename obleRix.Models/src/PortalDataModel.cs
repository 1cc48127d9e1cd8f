/*
 * Holds the portal's data model: its data groups, relationships, view groups and optional external
 * groups. It also knows the fixed set of default group names and builds fresh default groups for a
 * new portal. The instance checks forward to the static ones, so both give the same answer.
 */
using System;
using System.Collections.Generic;

namespace PortalBuilder.Model
{
    /// <summary>
    /// The data of the portal: its data groups, views, relationships and external groups. Every
    /// portal holds the default data groups, where its user accounts, roles and permissions live.
    /// </summary>
    [Serializable]
    public class PortalDataModel : CBaseModel, IPortalDataModel
    {
        protected string m_Name = string.Empty;
        protected IDataGroupCollection m_DataGroups = new DataGroupCollection();
        protected IRelationShipCollection m_RelationShips = new RelationShipCollection();
        protected IDataViewGroupCollection m_DataViewGroups = new DataViewGroupCollection();
        /// <summary>
        /// Stays null until it is set, so a portal without an external provider has no
        /// ExternalDataGroups object.
        /// </summary>
        protected ExternalDataGroups m_ExternalDataGroups = null;

        public PortalDataModel()
        {
            m_ModelName = "DataModel";
        }

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public IDataGroupCollection DataGroups
        {
            get { return m_DataGroups; }
            set { m_DataGroups = value; }
        }

        public IRelationShipCollection RelationShips
        {
            get { return m_RelationShips; }
            set { m_RelationShips = value; }
        }

        public IDataViewGroupCollection DataViewGroups
        {
            get { return m_DataViewGroups; }
            set { m_DataViewGroups = value; }
        }

        public ExternalDataGroups ExternalDataGroups
        {
            get { return m_ExternalDataGroups; }
            set { m_ExternalDataGroups = value; }
        }

        public bool IsDefaultDataGroup(string dgName)
        {
            return ISDefaultDataGroup(dgName);
        }

        public bool IsDefaultDataGroup(IDataGroup dg)
        {
            return ISDefaultDataGroup(dg);
        }

        #region Default data groups

        /// <summary>
        /// The names of the default data groups.
        /// </summary>
        public static readonly List<string> DefaultDataGroupsList = new List<string>(new string[] {
            "tblUserAccount", "tblRole", "tblUserRole", "tblRolePremision", "tblPermission" });

        public static bool ISDefaultDataGroup(string dgName)
        {
            // Exact, case-sensitive comparison through List.Contains. For example,
            // "tbluseraccount" does not match.
            return DefaultDataGroupsList.Contains(dgName);
        }

        public static bool ISDefaultDataGroup(IDataGroup dg)
        {
            // Checks by the group's Name only. A null group throws here.
            return ISDefaultDataGroup(dg.Name);
        }

        /// <summary>
        /// New default data groups for a new portal, empty but for tblPermission, which holds the
        /// permissions of PortalPermissionsEnum that roles are given.
        /// </summary>
        public static IEnumerable<IDataGroup> CreateDefaultDataGroups()
        {
            // An iterator, so each enumeration builds new group objects, in the same order as
            // DefaultDataGroupsList. The tblPermission rows are filled only when the enumeration
            // reaches the last group.
            yield return new DataGroup("tblUserAccount", Key("UserID"), Column("Name"), Column("Password"), Column("Description"),
                new DGColumn("Enabled", ColumnDataType.Boolean), Column("FullName"), Column("email"));
            yield return new DataGroup("tblRole", Key("ID"), Column("Name"), Column("Description"), new DGColumn("Enabled", ColumnDataType.Boolean));
            // tblUserRole and tblRolePremision get no Key column. They are link groups of Int32 ID
            // pairs, and tblRolePremision also has an Allowed flag.
            yield return new DataGroup("tblUserRole", new DGColumn("UserID", ColumnDataType.Int32), new DGColumn("RoleID", ColumnDataType.Int32));
            yield return new DataGroup("tblRolePremision", new DGColumn("RoleID", ColumnDataType.Int32), new DGColumn("PremisionID", ColumnDataType.Int32),
                new DGColumn("Allowed", ColumnDataType.Boolean));
            DataGroup permissions = new DataGroup("tblPermission", Key("ID"), Column("Name"), Column("Description"));
            // Adds one row per value that Enum.GetValues returns. The row's ID is the value's
            // integer and its Name is the value's ToString text.
            foreach (PortalPermissionsEnum permission in Enum.GetValues(typeof(PortalPermissionsEnum)))
            {
                IDGRow row = permissions.NewRow();
                row.Item("ID").Value = (int)permission;
                row.Item("Name").Value = permission.ToString();
                row.Item("Description").Value = string.Empty;
                // The row is added only after all three cells are set.
                permissions.Rows.Add(row);
            }
            yield return permissions;
        }

        private static DGColumn Key(string name)
        {
            // Key columns are Int32 primary keys and are set not to allow database nulls.
            DGColumn column = new DGColumn(name, ColumnDataType.Int32);
            column.IsPrimaryKey = true;
            column.AllowDBNull = false;
            return column;
        }

        private static DGColumn Column(string name)
        {
            // Plain columns are strings. Key and nullability are left at DGColumn's defaults.
            return new DGColumn(name, ColumnDataType.String);
        }

        #endregion
    }
}
