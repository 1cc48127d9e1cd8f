/*
 * A horizontal menu whose static, dynamic and hover styles are copied at construction from the
 * first menu frame of the portal layout. Binding waits until the page's LoadComplete. Each item
 * bound from a PortalSiteMapNode then takes its target, image, localized text and selected state
 * from that node. A click on such an item first checks the navigation node's permission and
 * redirects to the access-denied page when it is missing. The constructor reads
 * oXPortalProxy.Proxy, so the portal must already be loaded when the control is created.
 */
using PortalBuilder.Model;
using System;
using System.Web;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;
using PortalBuilder.Proxy;

namespace PortalBuilder.ASP
{
    public class PortalMenu : System.Web.UI.WebControls.Menu
    {
        public PortalMenu()
            : base()
        {
            // These defaults are set before the layout is read. They remain in force when no frame
            // of the layout is a menu frame.
            this.Orientation = Orientation.Horizontal;

            this.StaticEnableDefaultPopOutImage = false;
            this.StaticMenuStyle.Width = Unit.Pixel(150);
            this.StaticMenuStyle.BackColor = Color.BlanchedAlmond;
  

            // Only the first frame that implements IPortalLayoutFrameMenu is used, and the loop
            // stops there.
            IPortalLayout layout = oXPortalProxy.Proxy.Portal.LayoutModel;
            IPortalLayoutFrameMenu menu=null;
            foreach (IPortalLayoutFrame frame in layout.FrameCollection)
            {
                if (frame is IPortalLayoutFrameMenu)
                {
                    menu = frame as IPortalLayoutFrameMenu;
                    break;
                }
            }
            if (menu!=null)
            {
                // A vertical frame sets the static menu's width from the frame size. A horizontal
                // frame keeps the 150-pixel default and instead sets each item's width further
                // down.
                if (menu.Orientation == MenuOrientationEnum.Vertical)
                {
                    this.StaticMenuStyle.Width = Unit.Pixel(menu.FrameSize.Width);
                }
                this.StaticMenuStyle.BackColor = menu.BackgroundColor;

                this.DynamicMenuStyle.BackColor = menu.BackgroundColor;
                if (!string.IsNullOrEmpty(menu.BackgroundImagePath))
                {
                }


                this.StaticMenuItemStyle.BackColor = menu.MenuItemStyle.BackColor;
                this.StaticMenuItemStyle.BorderColor = menu.MenuItemStyle.BorderColor;
                this.StaticMenuItemStyle.BorderStyle = menu.MenuItemStyle.BorderStyle;
                this.StaticMenuItemStyle.BorderWidth = menu.MenuItemStyle.BorderWidth;
                this.StaticMenuItemStyle.ForeColor = menu.MenuItemStyle.ForeColor;
                this.StaticMenuItemStyle.Height = menu.MenuItemStyle.Height;
                if (menu.Orientation == MenuOrientationEnum.Horizontal)
                {
                    this.StaticMenuItemStyle.Width = menu.MenuItemStyle.Width;
                }
                
                
             
                // Item spacing is forced to zero whatever the layout says.
                this.StaticMenuItemStyle.ItemSpacing = Unit.Pixel(0);
                this.StaticMenuItemStyle.Font.Bold = menu.MenuItemStyle.TextFont.Bold;
                // The cast to int truncates the point size, so 10.5 pt becomes 10 pt. The same
                // holds for the submenu and hover fonts.
                this.StaticMenuItemStyle.Font.Size = FontUnit.Point((int)menu.MenuItemStyle.TextFont.SizeInPoints);
                this.StaticMenuItemStyle.Font.Name = menu.MenuItemStyle.TextFont.Name;


                // Submenu items take SubMenuItemStyle. Unlike static items, their width is copied
                // in both orientations.
                this.DynamicMenuItemStyle.BackColor = menu.SubMenuItemStyle.BackColor;
                this.DynamicMenuItemStyle.BorderColor = menu.SubMenuItemStyle.BorderColor;
                this.DynamicMenuItemStyle.BorderStyle = menu.SubMenuItemStyle.BorderStyle;
                this.DynamicMenuItemStyle.BorderWidth = menu.SubMenuItemStyle.BorderWidth;
                this.DynamicMenuItemStyle.ForeColor = menu.SubMenuItemStyle.ForeColor;
                this.DynamicMenuItemStyle.Height = menu.SubMenuItemStyle.Height;
                this.DynamicMenuItemStyle.Width = menu.SubMenuItemStyle.Width;
                this.DynamicMenuItemStyle.ItemSpacing = Unit.Pixel(0);
                this.DynamicMenuItemStyle.Font.Bold = menu.SubMenuItemStyle.TextFont.Bold;
                this.DynamicMenuItemStyle.Font.Size = FontUnit.Point((int)menu.SubMenuItemStyle.TextFont.SizeInPoints);
                this.DynamicMenuItemStyle.Font.Name = menu.SubMenuItemStyle.TextFont.Name;


                // The hover styles of the top-level items come from MenuItemHoverStyle, and those
                // of submenu items from SubMenuItemHoverStyle.
                this.StaticHoverStyle.BackColor = menu.MenuItemHoverStyle.BackColor;
                this.StaticHoverStyle.BorderColor = menu.MenuItemHoverStyle.BorderColor;
                this.StaticHoverStyle.BorderStyle = menu.MenuItemHoverStyle.BorderStyle;
                this.StaticHoverStyle.BorderWidth = menu.MenuItemHoverStyle.BorderWidth;
                this.StaticHoverStyle.ForeColor = menu.MenuItemHoverStyle.ForeColor;
                this.StaticHoverStyle.Height = menu.MenuItemHoverStyle.Height;
                this.StaticHoverStyle.Width = menu.MenuItemHoverStyle.Width;
                this.StaticHoverStyle.Font.Bold = menu.MenuItemHoverStyle.TextFont.Bold;
                this.StaticHoverStyle.Font.Size = FontUnit.Point((int)menu.MenuItemHoverStyle.TextFont.SizeInPoints); ;
                this.StaticHoverStyle.Font.Name = menu.MenuItemHoverStyle.TextFont.Name;


                this.DynamicHoverStyle.BackColor = menu.SubMenuItemHoverStyle.BackColor;
                this.DynamicHoverStyle.BorderColor = menu.SubMenuItemHoverStyle.BorderColor;
                this.DynamicHoverStyle.BorderStyle = menu.SubMenuItemHoverStyle.BorderStyle;
                this.DynamicHoverStyle.BorderWidth = menu.SubMenuItemHoverStyle.BorderWidth;
                this.DynamicHoverStyle.ForeColor = menu.SubMenuItemHoverStyle.ForeColor;
                this.DynamicHoverStyle.Height = menu.SubMenuItemHoverStyle.Height;
                this.DynamicHoverStyle.Width = menu.SubMenuItemHoverStyle.Width;

                this.DynamicHoverStyle.Font.Bold = menu.SubMenuItemHoverStyle.TextFont.Bold;
                this.DynamicHoverStyle.Font.Size = FontUnit.Point((int)menu.SubMenuItemHoverStyle.TextFont.SizeInPoints);
                this.DynamicHoverStyle.Font.Name = menu.SubMenuItemHoverStyle.TextFont.Name;
                

            }


        
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // LoadComplete fires after the Load of the page and all its controls, so a data source
            // set during Load is already in place when the menu binds.
            this.Page.LoadComplete += new EventHandler(Page_LoadComplete);
        }

        void Page_LoadComplete(object sender, EventArgs e)
        {
            // DataBind creates the menu items from the data source, and OnMenuItemDataBound then
            // adjusts each one.
            this.DataBind();
            DataBindChildren();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        protected override void DataBindChildren()
        {
            base.DataBindChildren();
        }

        protected override void OnDataSourceChanged(object sender, EventArgs e)
        {
            base.OnDataSourceChanged(sender, e);
        }

        protected override void Render(HtmlTextWriter writer)
        {
            base.Render(writer);
        }

        protected override void OnMenuItemDataBound(MenuEventArgs e)
        {
            base.OnMenuItemDataBound(e);
            // Items not backed by a PortalSiteMapNode keep the values the base binding gave them.
            if (e.Item.DataItem is PortalSiteMapNode)
            {
                PortalSiteMapNode node = e.Item.DataItem as PortalSiteMapNode;
                e.Item.Target = node.Target;
                e.Item.ImageUrl = node.ImageURL;
                // Both the item's image and its tooltip take the node's ImageURL.
                e.Item.ToolTip = node.ImageURL;

                if (node != null &&  (node.NavigationNode!=null))
                {
                    // The text is replaced by the language string only when the navigation node
                    // has a non-empty STR_ID. Otherwise the site map node's title, which the
                    // provider sets from the node's Name, stays.
                    if (
                        !string.IsNullOrEmpty(((IPortalMultiLangNames)node.NavigationNode).STR_ID)
                        )
                    {
                        e.Item.Text = oXPortalProxy.Proxy.Language.GetString(((IPortalMultiLangNames)node.NavigationNode).STR_ID);
                    }
                }

                // An item is selected when its node equals the provider's CurrentNode, the node
                // matching the current request.
                e.Item.Selected = node.Equals(node.Provider.CurrentNode);
            }
        }

        protected override bool OnBubbleEvent(object source, EventArgs e)
        {
            return base.OnBubbleEvent(source, e);
        }

        protected override void OnMenuItemClick(MenuEventArgs e)
        {
            if (e.Item.DataItem is PortalSiteMapNode)
            {
                PortalSiteMapNode node = e.Item.DataItem as PortalSiteMapNode;
                IRequestPermissions2 right = node.NavigationNode;
                // Permission is checked before the base click handling, so a click without
                // permission never raises the menu's click event.
                bool permission = PortalBuilder.ASP.oXPermissionCheker.Premission.HasPermission(right);
                if (!permission)
                {
                    // With endResponse true, Redirect ends the response at once, so
                    // base.OnMenuItemClick below is not reached.
                    this.Page.Response.Redirect("~/AccessDenyPage.aspx",true);
                }
            }
            
            base.OnMenuItemClick(e);
        }
    }
}
