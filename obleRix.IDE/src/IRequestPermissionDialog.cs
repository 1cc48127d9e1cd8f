/*
 * Dialog content contract exposing a settable IRequestPermissions2 object.
 */
using PortalBuilder.Model;
namespace PortalBuilder.IDE
{
    public interface IRequestPermissionDialog : IDialogContent
        
    {
        IRequestPermissions2 RequestPermissions2 {get;set;}
    }
}
