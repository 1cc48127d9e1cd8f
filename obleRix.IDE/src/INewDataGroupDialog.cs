/*
 * Dialog content that yields a data group through a read-only property.
 */
using PortalBuilder.Model;

namespace PortalBuilder.IDE
{
    public interface INewDataGroupDialog : IDialogContent
    {
        IDataGroup DataGroup { get; }
    }
}
