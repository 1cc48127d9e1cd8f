/*
 * Renders a div holding a menu bound to the site map provider named PortalSiteMapProvider. Both
 * child controls are created in OnInit, before base init runs. OnLoad then sets the menu's
 * orientation from the Orientation property, which is kept in view state.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using PortalBuilder.PortalServices;
using PortalBuilder.Model;

namespace PortalBuilder.ASP
{
    public class AspFrameNavigation : HtmlContainerControl, IPostBackEventHandler
    {
        private PortalMenu m_PortalMenu;
        private SiteMapDataSource m_SiteMap;

        public AspFrameNavigation()
            : base("div")
        {
        }

        /// <summary>
        /// Do not remove. Return if the event will be bubbled up
        /// </summary>
        protected override bool OnBubbleEvent(object source, EventArgs args)
        {
            return base.OnBubbleEvent(source, args);
        }


        protected override void OnInit(EventArgs e)
        {
            // The null checks keep the children from being created twice if init runs again on the
            // same instance.
            if (m_SiteMap == null)
            {
                m_SiteMap = new SiteMapDataSource();
                // Hiding the starting node makes the root's children the top-level menu items.
                m_SiteMap.ShowStartingNode = false;
                m_SiteMap.SiteMapProvider = "PortalSiteMapProvider";
                m_SiteMap.ID = "MenuProvider";
                this.Controls.Add(m_SiteMap);
            }

            if (m_PortalMenu == null)
            {
                m_PortalMenu = new PortalMenu();
                m_PortalMenu.ID = "PortalMenu";
                // The menu binds through DataSourceID, so a source with that ID must be in the
                // same naming container; the site map source is added first.
                m_PortalMenu.DataSourceID = m_SiteMap.ID;
                this.Controls.Add(m_PortalMenu);
            }

            base.OnInit(e);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (m_PortalMenu != null)
            {
                // Any value other than Horizontal maps to a vertical menu.
                if (Orientation == MenuOrientationEnum.Horizontal)
                    m_PortalMenu.Orientation = System.Web.UI.WebControls.Orientation.Horizontal;
                else
                    m_PortalMenu.Orientation = System.Web.UI.WebControls.Orientation.Vertical;
            }
        }
       
        public MenuOrientationEnum Orientation
        {
            get
            {
                // Defaults to Horizontal when nothing is stored.
                return this.ViewState["Orientation"] != null ? (MenuOrientationEnum)this.ViewState["Orientation"] : MenuOrientationEnum.Horizontal;
            }
            set
            {
                this.ViewState["Orientation"] = value;
            }
        }
        #region IPostBackEventHandler Members

        public void RaisePostBackEvent(string eventArgument)
        {
        }

        #endregion
    }
}
