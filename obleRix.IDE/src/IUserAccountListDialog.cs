/*
 * Dialog content contract reporting the selected accounts as a read-only IUserAccountCollection.
 */
using PortalBuilder.Model;


namespace PortalBuilder.IDE
{
    public interface IUserAccountListDialog : IDialogContent
    {
        IUserAccountCollection SelectedAccounts { get; }
    }
}
