using System.Collections.Generic;
using System.Web.UI.WebControls;

namespace PortalBuilder.Model
{
    /// <summary>
    /// Selector List View Control Model Interface.
    /// </summary>
    public interface ISelectedList:ISourceBind,IEditControl
    {
        /// <summary>
        /// Item collection (Item text ,Item value) of the Select View.
        /// </summary>
        ListItemCollection ItemCollection { get; set; }

        /// <summary>
        /// Holds the chosen entry from ItemCollection, in the same way as the select box.
        /// </summary>
        ListItem SelectedItem { get; set; }
    }
}
