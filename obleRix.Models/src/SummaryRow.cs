using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;

namespace PortalBuilder.Model
{
    /// <summary>
    /// The row under a grid that sums the columns it names.
    /// </summary>
    [Serializable]
    public class SummaryRow
    {
        protected List<string> m_ColumnNames = new List<string>();
        protected TableItemStyle m_Style = new TableItemStyle();

        public SummaryRow()
        {
        }

        public List<string> ColumnNames
        {
            get { return m_ColumnNames; }
            set { m_ColumnNames = value; }
        }

        public TableItemStyle Style
        {
            get { return m_Style; }
            set { m_Style = value; }
        }

        /// <summary>
        /// Shows a summary row's columns and style as expandable sub-properties in the grid.
        /// </summary>
        public class SummaryRowTypeConvert : System.ComponentModel.ExpandableObjectConverter
        {
        }
    }
}
