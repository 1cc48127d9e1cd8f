/*
 * Holds the settings of a menu frame: its orientation and four style objects for top-level and
 * sub-menu items in their normal and hover states. Each frame creates its own style instances, so
 * changing one frame's style leaves another's alone unless a caller assigns the same object to
 * both.
 */
using System;

namespace PortalBuilder.Model
{
    /// <summary>
    /// A frame that shows the portal navigation as a menu.
    /// </summary>
    [Serializable]
    public class PortalLayoutFrameMenu : PortalLayoutFrame, IPortalLayoutFrameMenu
    {
        /// <summary>
        /// The menu starts horizontal until a caller sets Orientation.
        /// </summary>
        protected MenuOrientationEnum m_Orientation = MenuOrientationEnum.Horizontal;
        protected MenuItemStyle m_MenuItemStyle = new MenuItemStyle();
        protected SubMenuItemStyle m_SubMenuItemStyle = new SubMenuItemStyle();
        protected MenuItemHoverStyle m_MenuItemHoverStyle = new MenuItemHoverStyle();
        protected SubMenuItemHoverStyle m_SubMenuItemHoverStyle = new SubMenuItemHoverStyle();

        public PortalLayoutFrameMenu()
        {
        }

        public MenuOrientationEnum Orientation
        {
            get { return m_Orientation; }
            set { m_Orientation = value; }
        }

        public MenuItemStyle MenuItemStyle
        {
            get { return m_MenuItemStyle; }
            set { m_MenuItemStyle = value; }
        }

        public SubMenuItemStyle SubMenuItemStyle
        {
            get { return m_SubMenuItemStyle; }
            set { m_SubMenuItemStyle = value; }
        }

        public MenuItemHoverStyle MenuItemHoverStyle
        {
            get { return m_MenuItemHoverStyle; }
            set { m_MenuItemHoverStyle = value; }
        }

        public SubMenuItemHoverStyle SubMenuItemHoverStyle
        {
            get { return m_SubMenuItemHoverStyle; }
            set { m_SubMenuItemHoverStyle = value; }
        }
    }
}
