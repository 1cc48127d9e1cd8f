/*
 * Defines four style presets for menus: a normal look and a hover look for top-level items, and
 * the same two for sub-menu items. Each is a CBaseStyle whose constructor sets a background, white
 * text and a one-pixel solid border in one shared border color. The two normal presets match each
 * other, as do the two hover presets, and hover differs from normal only in its background color.
 */
using System.Web.UI.WebControls;

namespace PortalBuilder.Model
{
    public class MenuItemStyle : CBaseStyle 
    {
        public MenuItemStyle()  
        {
            BackColor = System.Drawing.Color.FromArgb(115, 114, 148);
            ForeColor = System.Drawing.Color.White; 
            BorderStyle = System.Web.UI.WebControls.BorderStyle.Solid;
            BorderWidth = System.Web.UI.WebControls.Unit.Pixel (1);
            BorderColor = System.Drawing.Color.FromArgb(105, 104, 133);
        }
    }

    public class SubMenuItemStyle :CBaseStyle 
    {
        public SubMenuItemStyle() 
        {
            BackColor = System.Drawing.Color.FromArgb(115, 114, 148);
            ForeColor = System.Drawing.Color.White;
            BorderStyle = System.Web.UI.WebControls.BorderStyle.Solid;
            BorderWidth = System.Web.UI.WebControls.Unit.Pixel (1);
            BorderColor = System.Drawing.Color.FromArgb(105, 104, 133);
        }
    }

    public class MenuItemHoverStyle : CBaseStyle 
    {

        public MenuItemHoverStyle() 
        {
            // This background is the only value that differs from MenuItemStyle's constructor.
            BackColor = System.Drawing.Color.FromArgb(167, 166, 190);
            ForeColor = System.Drawing.Color.White;
            BorderStyle = System.Web.UI.WebControls.BorderStyle.Solid;
            BorderWidth = System.Web.UI.WebControls.Unit.Pixel (1);
            BorderColor = System.Drawing.Color.FromArgb(105, 104, 133);
        }
    }

    public class SubMenuItemHoverStyle : CBaseStyle 
    {

        public SubMenuItemHoverStyle() 
        {
            BackColor = System.Drawing.Color.FromArgb(167, 166, 190);
            ForeColor = System.Drawing.Color.White;
            BorderStyle = System.Web.UI.WebControls.BorderStyle.Solid;
            BorderWidth = System.Web.UI.WebControls.Unit.Pixel (1);
            BorderColor = System.Drawing.Color.FromArgb(105, 104, 133);
        }
    }

 
}
