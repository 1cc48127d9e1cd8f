/*
 * Contract for a list view control whose items and selection are untyped objects.
 */
namespace PortalBuilder.Model
{
    public interface IViewListBox:IViewControl
    {
        object Items { get; set;}

        object SelectedItem { get; set; }
    }
}
