/*
 * Page model that is itself a portal control, with a page name, a printing flag and its controls
 * in a PortalControls collection that cannot be replaced.
 */
namespace PortalBuilder.Model
{
    public interface IPortalPage : IPortalControl, IRequestPermissions
    {
        string PageName
        {
            get;
            set;
        }

        IPortalControlCollection PortalControls
        {
            get;
        }

        bool AllowPrinting
        {
            get;
            set;
        }
    }
}
