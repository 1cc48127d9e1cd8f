/*
 * Dialog content contract that reports the selected roles as a read-only IRoleCollection.
 */
using PortalBuilder.Model;


namespace PortalBuilder.IDE
{
    public interface IRoleListDialog : IDialogContent
    {
        IRoleCollection SelectedRoles {get;}
    }
}
