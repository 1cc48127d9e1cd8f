/*
 * Dialog content that yields a data view group through a read-only property.
 */
using PortalBuilder.Model;

namespace PortalBuilder.IDE
{
    public interface INewDataVewGroupDialog: IDialogContent 
    {
        IDataViewGroup DataViewGroup { get; }
    }
}
