/*
 * Page tied to a data group named by string, exposing one row read-only as SelectedRow.
 */
namespace PortalBuilder.Model
{
    public interface IPortalPreviewPage: IPortalPage
    {
        string DataGroup
        {
            get;
            set;
        }

        IDGRow SelectedRow { get; }
    }
}
