using System.Web.UI.WebControls;
using PortalBuilder.Base;

namespace PortalBuilder.Model
{
    /// <summary>
    /// Interface of the Select box control Model.
    /// </summary>
    public interface ISelectedBox:ISourceBind,IEditControl
    {
        /// <summary>
        /// Item collection (Item text ,Item value) of the Select box.
        /// </summary>
        ListItemCollection ItemCollection { get; set;}

        /// <summary>
        /// Holds the chosen entry from ItemCollection.
        /// </summary>
        ListItem SelectedItem { get; set; }

        /// <summary>
        /// Filter applied to SourceDataGroup when the box is bound, narrowing the items it loads.
        /// </summary>
        DBCriteria SourceDataFilter { get; set;}
    }
}
