/*
 * Layout frame holding a menu, with an orientation and separate styles for top-level items and
 * sub-menu items, both at rest and on hover; the style and orientation types come from this
 * namespace.
 */
namespace PortalBuilder.Model
{
    public interface IPortalLayoutFrameMenu : IPortalLayoutFrame
    {
        MenuOrientationEnum Orientation
        {
            get;
            set;
        }

        MenuItemStyle MenuItemStyle
        {
            get;
            set;
        }

        SubMenuItemStyle SubMenuItemStyle
        {
            get;
            set;
        }

        MenuItemHoverStyle MenuItemHoverStyle
        {
            get;
            set;
        }

        SubMenuItemHoverStyle SubMenuItemHoverStyle
        {
            get;
            set;
        }
    }
}
