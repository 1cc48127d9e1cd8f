/*
 * Choice control built on ASP.NET ListItem types: the item list, the selected item, and a
 * DBCriteria in SourceDataFilter that applies to the source data.
 */
using System.Web.UI.WebControls;
using PortalBuilder.Base;

namespace PortalBuilder.Model
{
    public interface IOptionField : IEditControl , ISourceBind
    {
        ListItemCollection ItemCollection
        {
            get;
            set;
        }

        ListItem SelectedItem
        {
            get;
            set;
        }

        DBCriteria SourceDataFilter
        {
            get;
            set;
        }
    }
}
