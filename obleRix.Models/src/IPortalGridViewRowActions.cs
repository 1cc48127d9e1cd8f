/*
 * Grid view that also keeps its row actions in a plain, settable List.
 */
using System.Collections.Generic;

namespace PortalBuilder.Model
{
    public interface IPortalGridViewRowActions : IPortalGridView
    {
        List<IPortalGridViewRowAction> RowActions {
            get;
            set;
        }
    }
}
