/*
 * Wraps a PBGridView in a portal control whose styles and select filter come from the portal
 * model. OnInit builds the inner grid once. It copies the properties set in markup, a filter
 * resolved by GetSelectFilter, and the header, alternating-row and border settings of the model
 * stored under this control's UMID. OnLoad then applies the control's own style and border to that
 * grid. Columns declared in markup are parsed into Columns and moved into the grid during OnInit,
 * so they must be set before then.
 */
namespace PortalBuilder.ASP
{
    using System;
    using System.Collections.Generic;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using PortalBuilder.Base;
    using PortalBuilder.Model;
    using PortalBuilder.Proxy;
    using PortalBuilder.PortalServices;

    /// <summary>
    /// Inner markup is parsed as properties, and bare child elements go to Columns.
    /// </summary>
    [ParseChildren(true, "Columns")]
    public class AspPortalGridOld : ASPPortalControl, IRequestPermissions, IPostBackEventHandler, IRequestPermissions2
    {
        /// <summary>
        /// Set by the parser from inner markup; stays null when the tag declares no columns.
        /// </summary>
        DataControlFieldCollection m_Columns = null;
        PBGridView m_GridView = null;
        TableItemStyle m_AlternatingRowStyle = new TableItemStyle();
        TableItemStyle m_HeaderStyle = new TableItemStyle();
        /// <summary>
        /// Kept in a field, not ViewState, so like Columns and CanInsert it only holds what markup
        /// or code sets on the current request.
        /// </summary>
        protected DBCriteria m_SelectFilter = null;
        bool m_CanInsert = true;

        public AspPortalGridOld()
        {
        }


        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Runs after OnInit has created m_GridView, and pushes the control's own style and
            // border onto the grid.
            this.EnsureChildControls();
            ApplyStyleToChildControl(m_GridView);
            ApplyBorderStyleToChildControl(m_GridView);
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // The null check keeps the grid from being built and added twice.
            if (m_GridView == null)
            {
                m_GridView = new PBGridView();


                m_GridView.Width = this.Width;
                m_GridView.Height = this.Height;
                m_GridView.PropCanInsert = CanInsert;
                m_GridView.SelectFilter = SelectFilter;
                m_GridView.DataSourceID = DataSourceID;
                // The whole DataKeyNames string becomes a single key entry and is not split on
                // commas.
                if (!string.IsNullOrEmpty(DataKeyNames))
                    m_GridView.DataKeyNames = new string[] { DataKeyNames };
                // The resolved filter replaces the markup value, and SetRuntimeValues is applied
                // to it right away.
                m_GridView.SelectFilter = GetSelectFilter();
                ASPHelper.SetRuntimeValues(m_GridView.SelectFilter);


                #region 將model內的style寫入。

                // Update the HeaderStyle from portal.
                IPortalModelManagerService modelMgr = (IPortalModelManagerService)
                    oXPortalProxy.Proxy.PortalServices.GetService(typeof(IPortalModelManagerService));
                ServiceReturn<IBaseModel> sr = modelMgr.GetModel(this.UMID);
                // When the UMID does not resolve to an IPortalGridView, the grid keeps its default
                // border settings, and its header and row styles come only from this control.
                if (sr != null && sr.Object is IPortalGridView)
                {
                    IPortalGridView gridView = sr.Object as IPortalGridView;
                    m_GridView.HeaderStyle.CopyFrom(gridView.HeaderStyle);
                    m_GridView.AlternatingRowStyle.CopyFrom(gridView.AlternatingRowStyle);
                    m_GridView.GridLines = gridView.GridLines;
                    m_GridView.BorderStyle = gridView.BorderStyle;
                    m_GridView.BorderWidth = gridView.BorderWidth;
                }
                #endregion
                m_GridView.HeaderStyle.CopyFrom(m_HeaderStyle);
                m_GridView.AlternatingRowStyle.CopyFrom(m_AlternatingRowStyle);
                // Columns are added after the model styles, in the order they appear in markup.
                if (m_Columns != null)
                {
                    foreach (System.Web.UI.WebControls.DataControlField col in m_Columns)
                        m_GridView.Columns.Add(col);
                }




                IPortalModelManagerService pmms =
                    (IPortalModelManagerService)oXPortalServices.Services.GetService(typeof(IPortalModelManagerService));
                ServiceReturn<IDataGroup> dgSR = new ServiceReturn<IDataGroup>();
                dgSR = pmms.GetDataGroup(DataGroup);
                // When no data group is found under the DataGroup name (empty by default), the
                // select column is hidden.
                if (dgSR.Object == null)

                    m_GridView.ShowSelectColumn = false;


                // Added during OnInit, so the grid is in the control tree before later page stages
                // run.
                this.Controls.Add(m_GridView);


            }
        }

        public string DataGroup
        {
            // ViewState-backed strings here return an empty string when unset, while SelectPage
            // and InsertPage return null instead.
            get { return ViewState["DataGroup"] != null ? (string)ViewState["DataGroup"] : string.Empty; }
            set { ViewState["DataGroup"] = value; }
        }

        public DataControlFieldCollection Columns
        {
            get
            {
                return m_Columns;
            }
            set
            {
                m_Columns = value;
            }
        }


        public string DataSourceID
        {
            get { return ViewState["DataSourceID"] != null ? (string)ViewState["DataSourceID"] : string.Empty; }
            set { ViewState["DataSourceID"] = value; }
        }

        public string DataKeyNames
        {
            get { return ViewState["DataKeyNames"] != null ? (string)ViewState["DataKeyNames"] : string.Empty; }
            set { ViewState["DataKeyNames"] = value; }
        }


        public TableItemStyle AlternatingRowStyle
        {
            get { return m_AlternatingRowStyle; }
            set { this.m_AlternatingRowStyle = value; }
        }
        public TableItemStyle HeaderStyle
        {
            get { return m_HeaderStyle; }
            set { this.m_HeaderStyle = value; }
        }

        public bool CanInsert
        {
            get
            {
                return this.m_CanInsert;
            }
            set
            {
                m_CanInsert = value;
            }
        }
        /// <summary>
        /// 檢視頁面，在未來要做檢視功能時會有用途。
        /// </summary>
        public string SelectPage
        {
            get
            {
                return ViewState["SelectPage"] != null ? ViewState["SelectPage"] as string : null;
            }
            set
            {
                ViewState["SelectPage"] = value;
            }
        }


        public string InsertPage
        {
            get
            {
                return ViewState["InsertPage"] != null ? ViewState["InsertPage"] as string : null;
            }
            set
            {
                ViewState["InsertPage"] = value;
            }
        }

        /// <summary>
        /// Always returns a new, empty list, so changes made by callers are not kept.
        /// </summary>
        public List<int> Permissions
        {
            get
            {
                return new List<int>();
            }
        }

        public DBCriteria SelectFilter
        {
            get
            {
                return m_SelectFilter;
            }
            set
            {
                this.m_SelectFilter = value;
            }
        }
        #region IPostBackEventHandler Members

        /// <summary>
        /// The argument is HTML-encoded and written straight to the response after a line break, so
        /// it shows as text rather than as markup.
        /// </summary>
        public void RaisePostBackEvent(string eventArgument)
        {
            Page.Response.Write("<br>" + HttpUtility.HtmlEncode(eventArgument));
        }

        #endregion


        #region IRequestPermissions2 Members

        public List<IRequestPermissionItem> PermissionItems
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        #endregion

        /// <summary>
        /// Resolves the grid's filter in order of preference. If the parent is an AspPreviewPage
        /// whose filter UMID resolves to an IDGFilter, the filter chosen for the current user's
        /// roles is used. Otherwise a clone of the grid's stored select filter is used. Returns
        /// null when neither exists.
        /// </summary>
        protected DBCriteria GetSelectFilter()
        {
            DBCriteria sf = null;

            IPortalModelManagerService pmm = (IPortalModelManagerService)
                oXPortalProxy.Proxy.PortalServices.GetService(typeof(IPortalModelManagerService));
            ServiceReturn<DBCriteria> gridFilterSR = pmm.GetGridSelectFilter(this.UMID);


            // 眼前若為檢視的時候, 需要將Filter變為含有Query String
            if (Parent is AspPreviewPage)
            {
                // 取得過濾器UMID
                string filterUMID = (Parent as AspPreviewPage).DGFilterUMID;
                // Any miss here (empty UMID, failed lookup, or a model that is not an IDGFilter)
                // leaves sf null and falls through to the stored filter.
                if (!string.IsNullOrEmpty(filterUMID))
                {
                    ServiceReturn<IBaseModel> sr = pmm.GetModel(filterUMID);
                    if (sr.Sucess)
                    {
                        // 取得過濾器
                        IDGFilter filter = sr.Object as IDGFilter;
                        if (filter != null)
                        {
                            // 取得基於 User Role 的濾器
                            sf = ASPHelper.GetFilterByUserRole(filter);
                        }
                    }
                }
            }

            // 檢查是否為Null, 若否則不用做後面動作
            if (sf == null)
            {
                ServiceReturn<DBCriteria> selectFilterSR = pmm.GetGridSelectFilter(this.UMID);
                // A failed lookup is raised as the service's own exception rather than treated as
                // having no filter.
                if (!selectFilterSR.Sucess) throw selectFilterSR.Exception;
                // The grid receives a clone, not the object the service returned, and
                // SetRuntimeValues in OnInit then works on that clone.
                if (selectFilterSR.Object != null)
                    sf = selectFilterSR.Object.Clone() as DBCriteria;
            }

            return sf;
        }
    }



}
