/*
 * Keeps columns that are looked up by Name. When built with an owner, it stamps that owner on each
 * column it adds. The key searches return new ownerless collections that hold the same column
 * objects, so those columns keep their group.
 */
using System;
using System.Collections.Generic;

namespace PortalBuilder.Model
{
    /// <summary>
    /// The columns of a data group, found by column name.
    /// </summary>
    [Serializable]
    public class DGColumnCollection : ModelCollection<IDGColumn>, IDGColumnCollection
    {
        private IDataGroup m_Owner = null;

        public DGColumnCollection()
        {
        }

        /// <summary>
        /// The columns of one data group; a column added here belongs to that group.
        /// </summary>
        public DGColumnCollection(IDataGroup owner)
        {
            m_Owner = owner;
        }

        /// <summary>
        /// Because it is declared new, a call through the base collection type skips the owner
        /// step.
        /// </summary>
        public new void Add(IDGColumn column)
        {
            if (m_Owner != null)
                column.DataGroup = m_Owner;
            base.Add(column);
        }

        protected override string NameOf(IDGColumn item)
        {
            return item.Name;
        }

        /// <summary>
        /// True when the name lookup returns a non-null column.
        /// </summary>
        public bool Contains(string column)
        {
            return this[column] != null;
        }

        public IDGColumnCollection FindForeignKeys()
        {
            // This collection has no owner, so adding a column here leaves its DataGroup as it
            // was.
            DGColumnCollection keys = new DGColumnCollection();
            foreach (IDGColumn column in this)
                if (column.IsForeignKey)
                    keys.Add(column);
            return keys;
        }

        public IDGColumnCollection FindPrimaryKey()
        {
            DGColumnCollection keys = new DGColumnCollection();
            foreach (IDGColumn column in this)
                if (column.IsPrimaryKey)
                    keys.Add(column);
            return keys;
        }
    }
}
