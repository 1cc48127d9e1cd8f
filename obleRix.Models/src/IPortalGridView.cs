/*
 * Grid control over one data group, named by string, with ASP.NET row, header and grid-line
 * styling, key column names, its own column collection, paging settings and a summary row.
 * SelectFilter holds a DBCriteria on the grid itself. InsertPage and SelectPage name other pages
 * by string, alongside the CanInsert flag and the automatic edit and select buttons.
 */
using System.Web.UI.WebControls;
using PortalBuilder.Base;

namespace PortalBuilder.Model
{
    public interface IPortalGridView : IPortalControl
    {
        TableItemStyle AlternatingRowStyle
        {
            get;
            set;
        }

        bool AutoGenerateEditButton
        {
            get;
            set;
        }

        bool AutoGenerateSelectButton
        {
            get;
            set;
        }

        bool CanInsert
        {
            get;
            set;
        }

        int CellPadding
        {
            get;
            set;
        }

        string DataGroup
        {
            get;
            set;
        }

        string[] DataKeyNames
        {
            get;
            set;
        }

        GridColumnsCollection GridColumns
        {
            get;
            set;
        }

        GridLines GridLines
        {
            get;
            set;
        }

        TableItemStyle HeaderStyle
        {
            get;
            set;
        }

        string InsertPage
        {
            get;
            set;
        }

        DBCriteria SelectFilter
        {
            get;
            set;
        }

        string SelectPage
        {
            get;
            set;
        }

        bool AllowPaging
        {
            get;
            set;
        }

        int PageSize
        {
            get;
            set;
        }

        SummaryRow SummaryRow
        {
            get;
            set;
        }
    }
}
