/*
 * Dialog content that edits a DGColumn together with its DataGroup, both settable.
 */
using PortalBuilder.Model;

namespace PortalBuilder.IDE
{
    public interface IEditDGColumnDialog : IDialogContent
    {
        IDGColumn DGColumn { get; set; }
        IDataGroup DataGroup { get; set; }

    }
}
