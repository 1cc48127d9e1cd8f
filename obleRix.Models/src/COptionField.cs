/*
 * Holds the settings of an option group. DataGroup and DataColumn, inherited, name the column the
 * choice is written to, while SourceDataGroup, SourceValueColumn, SourceTextColumn and
 * SourceDataFilter name where items may be read from. Nothing in this class fills ItemCollection
 * from that source or keeps SelectedItem among its items.
 */
using System;
using System.Web.UI.WebControls;
using PortalBuilder.Base;

namespace PortalBuilder.Model
{
    /// <summary>
    /// A group of option buttons; its items are fixed or come from another data group.
    /// </summary>
    [Serializable]
    [PortalModel]
    public class COptionField : CEditControl, IOptionField
    {
        /// <summary>
        /// Each field makes its own ListItemCollection and DBCriteria. The inherited Clone copies
        /// member by member, so a copy shares both objects with the original.
        /// </summary>
        protected ListItemCollection m_ItemCollection = new ListItemCollection();
        /// <summary>
        /// Null means no item is selected.
        /// </summary>
        protected ListItem m_SelectedItem = null;
        protected DBCriteria m_SourceDataFilter = new DBCriteria();
        protected bool m_IsBind = false;
        protected string m_SourceDataGroup = string.Empty;
        protected string m_SourceValueColumn = string.Empty;
        protected string m_SourceTextColumn = string.Empty;

        public COptionField()
        {
        }

        public ListItemCollection ItemCollection
        {
            get { return m_ItemCollection; }
            set { m_ItemCollection = value; }
        }

        public ListItem SelectedItem
        {
            get { return m_SelectedItem; }
            set { m_SelectedItem = value; }
        }

        public DBCriteria SourceDataFilter
        {
            get { return m_SourceDataFilter; }
            set { m_SourceDataFilter = value; }
        }

        public bool IsBind
        {
            get { return m_IsBind; }
            set { m_IsBind = value; }
        }

        public string SourceDataGroup
        {
            get { return m_SourceDataGroup; }
            set { m_SourceDataGroup = value; }
        }

        public string SourceValueColumn
        {
            get { return m_SourceValueColumn; }
            set { m_SourceValueColumn = value; }
        }

        public string SourceTextColumn
        {
            get { return m_SourceTextColumn; }
            set { m_SourceTextColumn = value; }
        }
    }
}
