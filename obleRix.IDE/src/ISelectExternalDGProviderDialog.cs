/*
 * Dialog content contract that exposes ProviderType as a read-only string.
 */
namespace PortalBuilder.IDE
{
    public interface ISelectExternalDGProviderDialog: IDialogContent
    {
        string ProviderType { get; }
    }
}
