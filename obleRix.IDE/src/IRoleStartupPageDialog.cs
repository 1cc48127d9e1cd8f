
namespace PortalBuilder.IDE
{
    /// <summary>
    /// Dialog body that sets the startup page of each role.
    /// </summary>
    public interface IRoleStartupPageDialog : IDialogContent
    {
    }
}
