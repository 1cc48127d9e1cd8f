/*
 * Describes one column of a grid as settings only. It derives from CBaseModel rather than
 * CPortalControl, so it has a name and UMID but no position, size or page.
 */
using System;
using System.Web.UI.WebControls;

namespace PortalBuilder.Model
{
    /// <summary>
    /// A column of a grid: the column of the data group it shows, its heading and styles.
    /// </summary>
    [Serializable]
    public class CGridCollumn : CBaseModel, IPortalGridColumn
    {
        protected string m_SortExpression = string.Empty;
        /// <summary>
        /// Each column makes its own header and item TableItemStyle. The inherited Clone copies
        /// member by member, so a copy shares both style objects and a change to one shows in the
        /// other.
        /// </summary>
        protected TableItemStyle m_HeaderStyle = new TableItemStyle();
        protected TableItemStyle m_ItemStyle = new TableItemStyle();
        /// <summary>
        /// DataColumn and DataGroup are plain names; nothing here checks that they exist.
        /// </summary>
        protected string m_DataColumn = string.Empty;
        protected string m_DataGroup = string.Empty;
        protected string m_StringID = string.Empty;

        public CGridCollumn()
        {
        }

        public string SortExpression
        {
            get { return m_SortExpression; }
            set { m_SortExpression = value; }
        }

        public TableItemStyle HeaderStyle
        {
            get { return m_HeaderStyle; }
            set { m_HeaderStyle = value; }
        }

        public TableItemStyle ItemStyle
        {
            get { return m_ItemStyle; }
            set { m_ItemStyle = value; }
        }

        public string DataColumn
        {
            get { return m_DataColumn; }
            set { m_DataColumn = value; }
        }

        public string DataGroup
        {
            get { return m_DataGroup; }
            set { m_DataGroup = value; }
        }

        public string StringID
        {
            get { return m_StringID; }
            set { m_StringID = value; }
        }
    }
}
