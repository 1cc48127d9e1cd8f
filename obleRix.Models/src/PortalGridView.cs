/*
 * Describes a grid control: the data group it lists, the filter applied to the rows, its columns,
 * key names, styles, paging, a summary row, and the pages used to insert and select a row. Every
 * property exposes its field directly with no checks, so invalid values such as a PageSize of 0
 * are stored as given.
 */
using System;
using System.Web.UI.WebControls;
using PortalBuilder.Base;

namespace PortalBuilder.Model
{
    /// <summary>
    /// A grid that lists the rows of a data group, filtered, with the pages that insert and select
    /// a row.
    /// </summary>
    [Serializable]
    [PortalModel]
    public class PortalGridView : CPortalControl, IPortalGridView
    {
        /// <summary>
        /// The getters return the live style objects, so changing one changes this grid's settings
        /// directly.
        /// </summary>
        protected TableItemStyle m_AlternatingRowStyle = new TableItemStyle();
        protected bool m_AutoGenerateEditButton = false;
        protected bool m_AutoGenerateSelectButton = false;
        protected bool m_CanInsert = false;
        protected int m_CellPadding = 0;
        protected string m_DataGroup = string.Empty;
        /// <summary>
        /// Starts as an empty array, not null, so code that loops over the key names works on a new
        /// grid.
        /// </summary>
        protected string[] m_DataKeyNames = new string[0];
        /// <summary>
        /// Starts empty, and the columns keep the order in which they are added.
        /// </summary>
        protected GridColumnsCollection m_GridColumns = new GridColumnsCollection();
        protected GridLines m_GridLines = GridLines.Both;
        protected TableItemStyle m_HeaderStyle = new TableItemStyle();
        protected string m_InsertPage = string.Empty;
        /// <summary>
        /// Starts as a new criteria object rather than null, so a new grid always has a filter
        /// object to fill in.
        /// </summary>
        protected DBCriteria m_SelectFilter = new DBCriteria();
        protected string m_SelectPage = string.Empty;
        protected bool m_AllowPaging = false;
        /// <summary>
        /// Only the starting value; AllowPaging is off by default, so a new grid does not page
        /// unless that is switched on.
        /// </summary>
        protected int m_PageSize = 10;
        protected SummaryRow m_SummaryRow = new SummaryRow();

        public PortalGridView()
        {
            // Width and height are inherited fields, given 400 by 200 pixels here as the size of a
            // newly placed grid.
            m_Width = Unit.Pixel(400);
            m_Height = Unit.Pixel(200);
        }

        public TableItemStyle AlternatingRowStyle
        {
            get { return m_AlternatingRowStyle; }
            set { m_AlternatingRowStyle = value; }
        }

        public bool AutoGenerateEditButton
        {
            get { return m_AutoGenerateEditButton; }
            set { m_AutoGenerateEditButton = value; }
        }

        public bool AutoGenerateSelectButton
        {
            get { return m_AutoGenerateSelectButton; }
            set { m_AutoGenerateSelectButton = value; }
        }

        public bool CanInsert
        {
            get { return m_CanInsert; }
            set { m_CanInsert = value; }
        }

        public int CellPadding
        {
            get { return m_CellPadding; }
            set { m_CellPadding = value; }
        }

        public string DataGroup
        {
            get { return m_DataGroup; }
            set { m_DataGroup = value; }
        }

        public string[] DataKeyNames
        {
            get { return m_DataKeyNames; }
            set { m_DataKeyNames = value; }
        }

        public GridColumnsCollection GridColumns
        {
            get { return m_GridColumns; }
            set { m_GridColumns = value; }
        }

        public GridLines GridLines
        {
            get { return m_GridLines; }
            set { m_GridLines = value; }
        }

        public TableItemStyle HeaderStyle
        {
            get { return m_HeaderStyle; }
            set { m_HeaderStyle = value; }
        }

        /// <summary>
        /// InsertPage and SelectPage are plain strings and start empty. Nothing here checks that
        /// they name an existing page.
        /// </summary>
        public string InsertPage
        {
            get { return m_InsertPage; }
            set { m_InsertPage = value; }
        }

        public DBCriteria SelectFilter
        {
            get { return m_SelectFilter; }
            set { m_SelectFilter = value; }
        }

        public string SelectPage
        {
            get { return m_SelectPage; }
            set { m_SelectPage = value; }
        }

        public bool AllowPaging
        {
            get { return m_AllowPaging; }
            set { m_AllowPaging = value; }
        }

        public int PageSize
        {
            get { return m_PageSize; }
            set { m_PageSize = value; }
        }

        public SummaryRow SummaryRow
        {
            get { return m_SummaryRow; }
            set { m_SummaryRow = value; }
        }
    }
}
