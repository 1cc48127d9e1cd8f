/*
 * Pad holding a settable data model and exposing the data group or data view group currently
 * selected.
 */
using PortalBuilder.Model;

namespace PortalBuilder.IDE
{
    public interface IDatabaseTreePad:IPadContent
    {
        IPortalDataModel DataModel { get; set; }
        IDataGroup SelectedDataGroup { get; }
        IDataViewGroup SelectedDataViewGroup{get;}
    }
}
