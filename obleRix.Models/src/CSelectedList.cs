/*
 * Stores a list box's settings as a serializable model: the items it holds, the one selected, and
 * the names of a source data group and three of its columns that a bound list is read from. Every
 * member is a plain field with a get/set pair, and nothing here fills the items from the source or
 * checks that the names exist.
 */
using System;
using System.Web.UI.WebControls;

namespace PortalBuilder.Model
{
    /// <summary>
    /// A list box; its items are fixed or come from another data group.
    /// </summary>
    [Serializable]
    [PortalModel]
    public class CSelectedList : CEditControl, ISelectedList
    {
        /// <summary>
        /// Starts empty; the setter replaces the whole collection and can leave it null.
        /// </summary>
        protected ListItemCollection m_ItemCollection = new ListItemCollection();
        /// <summary>
        /// Null means no item is selected.
        /// </summary>
        protected ListItem m_SelectedItem = null;
        protected bool m_IsBind = false;
        /// <summary>
        /// The source names start empty rather than null.
        /// </summary>
        protected string m_SourceDataGroup = string.Empty;
        protected string m_SourceValueColumn = string.Empty;
        protected string m_SourceTextColumn = string.Empty;
        protected string m_SourceDataColumn = string.Empty;

        public CSelectedList()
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

        public string SourceDataColumn
        {
            get { return m_SourceDataColumn; }
            set { m_SourceDataColumn = value; }
        }
    }
}
