/*
 * Renders one hyperlink whose target, link kind and new-window flag are kept in view state, so
 * they survive postbacks. CreateChildControls builds or reuses a single HyperLink child and
 * applies the inherited styles to it. OnPreRender then fills in its window target, address and
 * text, so property changes made before pre-render still reach the output. For page links,
 * GetNavigateUrl turns Target into an address by matching it against the portal's page names.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

using Model = PortalBuilder.Model;
using PortalBuilder.Proxy;

namespace PortalBuilder.ASP
{
	public class AspLinkControl : ASPStaticControls, Model.ILinkControl
	{
        private HyperLink m_Link = null;
		public AspLinkControl()
		{

		}

        ~AspLinkControl()
        {
        }

        protected override void CreateChildControls()
        {
            // Clearing first means repeated calls do not add the HyperLink twice.
            this.Controls.Clear();
            base.CreateChildControls();
            // The existing HyperLink is reused, so one instance lives for the control's lifetime.
            if (m_Link == null)
                m_Link = new HyperLink();
            this.Controls.Add(m_Link);
            ApplyStyleToChildControl(m_Link);
            ApplyBorderStyleToChildControl(m_Link);
        }
        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            // If child controls were never created, the link is left untouched.
            if (m_Link != null)
            {
                if (OpenInNewWindow)
                    m_Link.Target = "_blank";
                else
                    m_Link.Target = "_application";
                m_Link.NavigateUrl = GetNavigateUrl();
                // A non-empty STR_ID takes priority over Text, and the caption comes from the
                // multi-language string table.
                if (!String.IsNullOrEmpty(this.STR_ID))
                    m_Link.Text = oXPortalMultiLang.Lang.GetString(this.STR_ID);
                else
                    m_Link.Text = this.Text;
            }
        }

        private String GetNavigateUrl()
        {
            string url = "";

            // Target holds a page name here, and the first page with that name wins; for example,
            // UMID 42 gives "~/42.umid". If no page matches, the address stays empty.
            if (this.LinkType == Model.LinkControlTypeEnum.PortalPage)
            {
                foreach (Model.IPortalPage page in oXPortalProxy.Proxy.Portal.PageControlModel.Pages)
                {
                    if (page.PageName == this.Target)
                    {
                        url = "~/" + page.UMID + ".umid";
                        break;
                    }
                }
            }
            else
            {
                // Any other link type uses Target unchanged as the address.
                url = this.Target;
            }
            return url;
        }
        #region ILinkControl Members
        /// <summary>
        /// 是否是新窗口打开式
        /// </summary>
        public Boolean OpenInNewWindow
        {
            get
            {
                // Unset view state reads as false.
                return this.ViewState["OpenInNewWindow"] != null ? (Boolean)ViewState["OpenInNewWindow"] : false;
            }
            set
            {
                ViewState["OpenInNewWindow"] = value;
            }
        }

        /// <summary>
        /// 打开的目标名
        /// </summary>
        public String Target
        {
            get
            {
                return this.ViewState["Target"] != null ? (String)ViewState["Target"] : string.Empty;
            }
            set
            {
                ViewState["Target"] = value;
            }
        }

        public Model.LinkControlTypeEnum LinkType
        {
            get
            {
                // When never set, LinkType defaults to Link, so Target is treated as a plain
                // address.
                return (Model.LinkControlTypeEnum)(this.ViewState["LinkType"] != null ?
                       this.ViewState["LinkType"] : Model.LinkControlTypeEnum.URL);
            }
            set
            {
                this.ViewState["LinkType"] = value;
            }
        }
        #endregion
    }
}
