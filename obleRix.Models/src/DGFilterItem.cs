/*
 * Pairs a role ID with a DBCriteria object as a serializable model.
 */
using System;
using PortalBuilder.Base;

namespace PortalBuilder.Model
{
    /// <summary>
    /// The criteria a filter applies for one role.
    /// </summary>
    [Serializable]
    public class DGFilterItem : CBaseModel, IDGFilterItem
    {
        /// <summary>
        /// Zero until set; nothing here checks that the role exists.
        /// </summary>
        protected int m_RoleID = 0;
        /// <summary>
        /// Starts as a new DBCriteria, so Criteria is not null until a caller sets it to null.
        /// </summary>
        protected DBCriteria m_Criteria = new DBCriteria();

        public DGFilterItem()
        {
        }

        public int RoleID
        {
            get { return m_RoleID; }
            set { m_RoleID = value; }
        }

        public DBCriteria Criteria
        {
            get { return m_Criteria; }
            set { m_Criteria = value; }
        }
    }
}
