/*
 * Grid column bound to one column of a data group, both named by string, with a sort expression,
 * ASP.NET TableItemStyle header and item styles, and a string ID.
 */
using System.Web.UI.WebControls;

namespace PortalBuilder.Model
{
    public interface IPortalGridColumn : IBaseModel
    {
        string SortExpression
        {
            get;
            set;
        }

        TableItemStyle HeaderStyle
        {
            get;
            set;
        }

        TableItemStyle ItemStyle
        {
            get;
            set;
        }

        string DataColumn
        {
            get;
            set;
        }

        string DataGroup
        {
            get;
            set;
        }

        string StringID
        {
            get;
            set;
        }
    }
}
