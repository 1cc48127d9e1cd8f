/*
 * Base page for the generated portal pages, which is the class the layout compiler names in its
 * Inherits attribute. On init it turns off browser and server caching. Permission queries are
 * answered by finding the first AspPage among the form's top-level controls. If that control is a
 * model, its UMID is looked up through IPortalModelManagerService. Otherwise the control's own
 * permission property is used. Any exception, a missing AspPage, or an unsuccessful service result
 * leaves the answer null.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using PortalBuilder.Model;
using PortalBuilder.Proxy;
using PortalBuilder.Base;
using PortalBuilder.Base.Factory;
using PortalBuilder.PortalServices;

namespace PortalBuilder.ASP
{
    public class BasePage : Page, IRequestPermissions, ISupportPageHeader, ISupportPageFooter, IRequestPermissions2
    {
        #region 构造方法
        public BasePage():base()
        {
        }

        #endregion

        #region  页面事件
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // Several cache settings overlap. Expires is set twice, and the later -1500 minutes is
            // the value that counts; ExpiresAbsolute is set to one day in the past, so the
            // response arrives already expired.
            Response.Cache.SetNoStore();
            Response.Cache.SetNoServerCaching();
            Response.Cache.SetCacheability(HttpCacheability.NoCache);
            Response.Expires = 0;
            Response.CacheControl = "no-cache";
            Response.Buffer = true;
            Response.ExpiresAbsolute = DateTime.Now.AddDays(-1);
            Response.Expires = -1500;
            Response.CacheControl = "no-cache";
            Response.Cache.SetNoStore();
        }
        protected override void OnLoadComplete(EventArgs e)
        {
            base.OnLoadComplete(e);
            this.EnsureChildControls();

        }
      
        public override void Validate(string validationGroup)
        {
            base.Validate(validationGroup);
        }
        #endregion
        #region IRequestPermissions 成员

        public List<int> Permissions
        {
            get { return this.GetPagePerrmissions(); }
        }

        /// <summary>
        /// Looks for a control with the ID "pageTable" on the page, then for rowID inside it. The
        /// result is null if either is missing or the match is not an HtmlTableRow. A missing
        /// pageTable makes the lookup throw, and the empty catch turns that into null.
        /// </summary>
        protected HtmlTableRow FindRow(string rowID)
        {
            HtmlTableRow row = null;
            try
            {
                this.EnsureChildControls();
                Control pageTable = this.FindControl("pageTable");
                pageTable = pageTable.FindControl(rowID);
                row = pageTable as HtmlTableRow;

            }
            catch
            {
            }
            return row;
        }
        /// <summary>
        /// Only the form's direct children are searched, and the first AspPage found wins. A
        /// control that is a model takes the service path even when it also implements
        /// IRequestPermissions.
        /// </summary>
        protected virtual List<int> GetPagePerrmissions()
        {
            List<int> rulret = null;
            try
            {
                Control pageCurt = null;
                foreach (Control _con in this.Form.Controls)
                {
                    if (_con is AspPage)
                    {
                        pageCurt = _con;
                        break;
                    }
                }
                if (pageCurt is IRequestPermissions)
                {
                    IBaseModel portalPage = pageCurt as IBaseModel;
                    if (portalPage == null)
                    {
                        rulret = (pageCurt as IRequestPermissions).Permissions;
                    }
                    else
                    {
                        // The service comes from the portal proxy's service locator, and its
                        // permissions are keyed by the page model's UMID.
                        IPortalModelManagerService mservice = (IPortalModelManagerService)oXPortalProxy.Proxy.PortalServices.GetService(typeof(IPortalModelManagerService));
                        ServiceReturn<List<int>> ret = mservice.GetModelPerrmissions(portalPage.UMID);
                        if (ret.Sucess)
                            rulret = ret.Object;
                    }
                }

            }
            catch (Exception ex)
            {
            }
            return rulret;

        }

        #endregion

        #region ISupportPageHeader 成员

        /// <summary>
        /// The page itself supplies no header control; the footer property below does the same.
        /// </summary>
        Control ISupportPageHeader.Control
        {
            get { return null; }
        }

        #endregion

        #region ISupportPageFooter 成员

        Control ISupportPageFooter.Control
        {
            get { return null; }
        }

        #endregion

        #region IRequestPermissions2 成员

        public List<IRequestPermissionItem> PermissionItems
        {
            get { return this.GetPagePerrmissions2(); }
        }
        /// <summary>
        /// Same lookup as GetPagePerrmissions, but through IRequestPermissions2 and the service's
        /// GetModelPerrmissions2, returning permission items instead of ints.
        /// </summary>
        protected virtual List<IRequestPermissionItem> GetPagePerrmissions2()
        {
            List<IRequestPermissionItem> rulret = null;
            try
            {
                Control pageCurt = null;
                foreach (Control _con in this.Form.Controls)
                {
                    if (_con is AspPage)
                    {
                        pageCurt = _con;
                        break;
                    }
                }
                if (pageCurt is IRequestPermissions2)
                {
                    IBaseModel portalPage = pageCurt as IBaseModel;
                    if (portalPage == null)
                    {
                        rulret = (pageCurt as IRequestPermissions2).PermissionItems;
                    }
                    else
                    {
                        IPortalModelManagerService mservice = (IPortalModelManagerService)oXPortalProxy.Proxy.PortalServices.GetService(typeof(IPortalModelManagerService));
                        ServiceReturn<List<IRequestPermissionItem>> ret = mservice.GetModelPerrmissions2(portalPage.UMID);
                        if (ret.Sucess)
                            rulret = ret.Object;
                    }
                }

            }
            catch (Exception ex)
            {
            }
            return rulret;

        }
        #endregion
    }
}
