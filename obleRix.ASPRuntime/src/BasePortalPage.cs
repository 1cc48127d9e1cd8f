/*
 * Before the page renders, every application frame in the portal layout is copied onto the body
 * element with id "PageBody" as inline CSS. The frame's colour becomes background-color, its size
 * becomes height and width in pixels, and its image path and image layout become background
 * settings. Nothing is styled when no portal is loaded or when the page has no such body control.
 */
using System;

using PortalBuilder;
using System.Web.UI.HtmlControls;
using PortalBuilder.Model;
using static PortalBuilder.PortalConfig;
using System.Web.UI;
using System.Web.UI.WebControls;
using PortalBuilder.Proxy;

namespace PortalBuilder.ASP
{
    /// <summary>
    /// Portal page which applies the layout of the portal's application frame
    /// (background color, size and background image) to the page body.
    /// This is based on BasePage class.
    /// </summary>
    public class BasePortalPage : BasePage
    {
        #region Constructors
        /// <summary>
        /// Default Constructor for BasePortalPage
        /// </summary>
        public BasePortalPage()
            : base()
        {
        }

        /// <summary>
        /// Destructor for base portal page
        /// </summary>
        ~BasePortalPage()
        {
        }
        #endregion


        #region overrided methods
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
        }


        /// <summary>
        /// This runs after the base pre-render step, so the inline styles added here are part of
        /// this request's rendered markup.
        /// </summary>
        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);

            // When no portal is loaded, the page renders with no frame styling.
            if (oXPortalProxy.Proxy.Portal != null)
            {
                // If the lookup finds nothing, or finds a control that is not an
                // HtmlGenericControl, PageBody is null; every style step below is then skipped,
                // but the loop still runs.
                HtmlGenericControl PageBody = this.Page.FindControl("PageBody") as HtmlGenericControl;
                AspApplicationFrameComiler AspComiler = new AspApplicationFrameComiler();
                // All application frames are applied in order, and Style.Add replaces an existing
                // key, so the last application frame's values win.
                foreach (IPortalLayoutFrame frame in oXPortalProxy.Proxy.Portal.LayoutModel.FrameCollection)
                {
                    if (frame is IPortalLayoutFrameApplication)
                    {
                        string backgroundColor = "";

                        // 转换颜色
                        WebColorConverter converter = new WebColorConverter();
                        // A colour with no name is written as a hex value such as "#FF0000".
                        // Known, named or system colours use their name instead, such as "Red".
                        backgroundColor = converter.ConvertToString(frame.BackgroundColor);
                        if (frame.BackgroundColor.IsKnownColor || frame.BackgroundColor.IsNamedColor ||
                            frame.BackgroundColor.IsSystemColor)
                            backgroundColor = frame.BackgroundColor.Name;

                        // 设置背景颜色
                        if (PageBody != null)
                        {
                            PageBody.Style.Add("background-color", backgroundColor);
                            // Frame sizes are whole pixel counts, so a height of 600 gives
                            // "600px".
                            PageBody.Style.Add(HtmlTextWriterStyle.Height, frame.FrameSize.Height.ToString() + "px");
                            PageBody.Style.Add(HtmlTextWriterStyle.Width, frame.FrameSize.Width.ToString() + "px");
                        }

                        // 设置背景图片
                        if (!string.IsNullOrEmpty(frame.BackgroundImagePath))
                        {
                            // For a portal named Demo and the path bg.jpg, this gives
                            // "Portal/Demo/Images/Layout/bg.jpg", which the browser resolves
                            // relative to the page's URL.
                            string imageUrl = "Portal/" + PortalConfig.Config.PortalName +
                                              "/Images/Layout/" + frame.BackgroundImagePath;
                            if (PageBody != null)
                                PageBody.Style.Add("background-image", "url(" + imageUrl + ")");
                        }

                        // The layout is applied even when there is no image path. Any value other
                        // than Center or Tile adds no style.
                        switch (frame.BackImageLayout)
                        {
                            case BackgroundImageLayoutEnum.Center:
                                if (PageBody != null)
                                    PageBody.Style.Add("background-position", "center center");
                                break;
                            case BackgroundImageLayoutEnum.Tile:
                                if (PageBody != null)
                                    PageBody.Style.Add("background-repeat", "repeat");
                                break;
                        }
                    }
                }
            }
        }
        #endregion
    }
}
