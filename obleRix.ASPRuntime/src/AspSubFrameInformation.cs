/*
 * A Panel that displays one piece of portal or organization information, chosen by InfoType, which
 * is kept in view state. During init it either loads the UserLogin user control (InfoType User) or
 * adds a Label. During pre-render it reads the portal descriptor and, through the database
 * provider, the organization, then fills that label according to InfoType. Values taken from the
 * organization are HTML-encoded, while the portal name and description are assigned as they are.
 * Of the IPortalLayoutSubFrameInfo members, only InfoType, ModelName, UMID and Type return values;
 * the size, position, font and Clone members throw when used.
 */
using PortalBuilder.Model;
using PortalBuilder.Proxy;
using System;
using System.Web.UI.WebControls;
using System.Drawing;
using System.Web.UI;

namespace PortalBuilder.ASP
{
    public class AspSubFrameInformation : Panel, IPortalLayoutSubFrameInfo
    {
        /// <summary>
        /// Stays null when InfoType is User, because the User branch in OnPreRender never touches
        /// it.
        /// </summary>
        Label m_InfoLabel = null;
        public AspSubFrameInformation()
            : base()
        {
        }
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // InfoType is read here, so it must already be set before init, as it is by the
            // InfoType attribute written into the page markup.
            if (InfoType == SubFrameInfoType.User)
            {
                Control loginControl = this.Page.LoadControl("~/UserLogin.ascx");
                this.Controls.Add(loginControl);
            }
            else
            {
                m_InfoLabel = new Label();
                this.Controls.Add(m_InfoLabel);
            }
        }

        protected override void OnPreRender(EventArgs e)
        {
            this.EnsureID();
            base.OnPreRender(e);
            PortalDescriptor portalDescriptor = oXPortalProxy.Proxy.PortalDescriptor;
            PortalBuilder.Model.IOrganization organization = null;
            // If the provider is missing or GetOrganization reports failure, organization stays
            // null, and every organization-based case below leaves the label text unchanged.
            DatabaseProvider.IDBOrganizationProvider organizationProvider = (DatabaseProvider.IDBOrganizationProvider)oXPortalProxy.Proxy.DBProvider.GetProvider(typeof(DatabaseProvider.IDBOrganizationProvider));
            if (organizationProvider != null)
            {
                PortalBuilder.Base.DBProviderReturn<IOrganization> orgReturn = organizationProvider.GetOrganization();
                if (orgReturn.Sucess)
                {
                    organization = orgReturn.Object;
                }
            }

            // Each case sets the label only when its source object is present; the None and User
            // cases write nothing.
            switch (this.InfoType)
            {
                case SubFrameInfoType.Address://地址
                    if (organization != null) this.m_InfoLabel.Text = System.Web.HttpUtility.HtmlEncode(organization.Address);
                    break;
                case SubFrameInfoType.Date://日期
                    // Shows today's date in the server's short date format, with no time part.
                    this.m_InfoLabel.Text = DateTime.Now.Date.ToShortDateString();
                    break;
                case SubFrameInfoType.Description://简明介绍
                    if (portalDescriptor != null) this.m_InfoLabel.Text = portalDescriptor.Description;
                    break;
                case SubFrameInfoType.Email://电子邮件
                    // Only the text is set, so the address is shown as plain text rather
                    // than forming a link.
                    if (organization != null) this.m_InfoLabel.Text = System.Web.HttpUtility.HtmlEncode(organization.Email);
                    break;
                case SubFrameInfoType.Fax://传真
                    if (organization != null) this.m_InfoLabel.Text = System.Web.HttpUtility.HtmlEncode(organization.Fax);
                    break;
                case SubFrameInfoType.None://无内容
                    break;
                case SubFrameInfoType.OrganizationName://组织名称
                    if (organization != null) this.m_InfoLabel.Text = System.Web.HttpUtility.HtmlEncode(organization.Name);
                    break;
                case SubFrameInfoType.Phone://电话
                    if (organization != null) this.m_InfoLabel.Text = System.Web.HttpUtility.HtmlEncode(organization.Phone);
                    break;
                case SubFrameInfoType.PortalName://门户名称
                    if (portalDescriptor != null) this.m_InfoLabel.Text = portalDescriptor.Name;
                    break;
                case SubFrameInfoType.User://用户登录
                    break;
                case SubFrameInfoType.Website://网址
                    if (organization != null)
                    {
                        if (organization.WebSite.StartsWith("http"))
                            this.m_InfoLabel.Text = System.Web.HttpUtility.HtmlEncode(organization.WebSite);
                        else
                            this.m_InfoLabel.Text = System.Web.HttpUtility.HtmlEncode("http://" + organization.WebSite);
                    }
                    break;
            }
            return;
        }


        public System.Drawing.Size FrameSize
        {
            get
            {
                throw new Exception("The method or operation is not implemented.");
            }
            set
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }

        public System.Drawing.Point FramePosition
        {
            get
            {
                throw new Exception("The method or operation is not implemented.");
            }
            set
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }


        public SubFrameInfoType InfoType
        {
            get
            {
                // With no stored value, the type defaults to None, so the label stays empty.
                return (ViewState["InfoType"] != null) ? (SubFrameInfoType)ViewState["InfoType"] : SubFrameInfoType.None;
            }
            set
            {
                ViewState["InfoType"] = value;
            }
        }

        public string ModelName
        {
            get
            {
                // A missing entry reads as an empty string rather than null; the same applies to
                // UMID.
                return (ViewState["ModelName"] != null) ? (string)ViewState["ModelName"] : string.Empty;
            }
            set
            {
                ViewState["ModelName"] = value;
            }
        }

        public string UMID
        {
            get
            {
                return (ViewState["UMID"] != null) ? (string)ViewState["UMID"] : string.Empty;
            }
            set
            {
                ViewState["UMID"] = value;
            }
        }

        public string Type
        {
            get
            {
                // Returns the PortalLayoutSubFrameInfo class name, which is the same key the
                // sub-frame compiler and its builder use as ModelType.
                return typeof(PortalLayoutSubFrameInfo).Name;
            }
        }

        public System.Drawing.Font InfoFont
        {
            get
            {
                throw new Exception("The method or operation is not implemented.");
            }
            set
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }

        protected string GetUserInfoHtmlCode()
        {
            // The result is always an empty string.
            string html = "";
            return html;
        }


        public object Clone()
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
