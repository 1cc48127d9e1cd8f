/*
 * Dialog content contract with a settable IUserAccount and a settable AccountRoles collection.
 */
using PortalBuilder.Model;
namespace PortalBuilder.IDE
{
    public interface IUserAccountDialog : IDialogContent
    {
        IUserAccount Account { get; set; }
        IRoleCollection AccountRoles { get; set; }
    }
}
