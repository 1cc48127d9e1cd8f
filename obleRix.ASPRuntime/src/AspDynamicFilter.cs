/*
 * Builds a grid filter from rows of user-entered conditions and hands it to the grid's data
 * source. The condition list is stored in session state under this control's UniqueID, and OnLoad
 * seeds it with one starting condition. CreateChildControls rebuilds a table row for each
 * condition on every request, inserting each one above the fixed apply-filter row that always
 * stays last. Commands that bubble up from the rows add, remove, apply or clear conditions. On
 * apply, the user's conditions are merged with the grid's own select filter and set as the data
 * source's Criteria.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using PortalBuilder.Proxy;
using PortalBuilder.Base;
using PortalBuilder.Model;
using PortalBuilder.PortalServices;
namespace PortalBuilder.ASP
{
    public class AspDynamicFilter : ASPPortalControl
    {
        /// <summary>
        /// Not kept in view state, so its condition rows are recreated from the session criteria on
        /// every request.
        /// </summary>
        Table m_Table = new Table();
        DBCriteria m_DBCriteria = new DBCriteria();
        AspApplayFilter m_ApplyFilter = null;
        List<IDGColumn> m_GridColumns = null;
        public AspDynamicFilter()
            : base()
        {
           
        }
        ~AspDynamicFilter()
        {

        }
        protected DBCriteria DBCriteria
        {
            get
            {
                // Reads the session entry that OnLoad creates; each instance on a page gets its
                // own entry because the key is UniqueID.
                return (DBCriteria)Page.Session[this.UniqueID];
            }
        }
        public IDataGroup DataGroup
        {
            get
            {
                // Looks in the data groups first and then in the data view groups; the result is
                // null if neither has the name.
                IDataGroup dataGroup = oXPortalProxy.Proxy.Portal.DataModel.DataGroups[DataGroupName];
                if (dataGroup == null)
                    dataGroup = oXPortalProxy.Proxy.Portal.DataModel.DataViewGroups[DataGroupName];
                return dataGroup;
            }
        }
        protected int AddIndex
        {
            get
            {
                // New rows are inserted before the last row, which is the apply-filter row. With
                // only that row, Count is 1 and rows go in at index 0; with one condition row,
                // Count is 2 and the next goes in at index 1.
                return m_Table.Rows.Count - 1;
            }
        }
        public string DataGroupName
        {
            get
            {
                // Only the setter uses view state; the getter always works the name out from the
                // grid's model.
                return GetDataGroupName();
            }
            set
            {
                ViewState["DataGroupName"] = value;
            }
        }
        public string DataSourceID
        {
            get
            {
                return ViewState["DataSourceID"] != null ? (String)ViewState["DataSourceID"] : String.Empty;

            }
            set
            {
                ViewState["DataSourceID"] = value;
            }
        }
        public string DataGridViewID
        {
            get
            {
                return ViewState["DataGridViewID"] != null ? (String)ViewState["DataGridViewID"] : String.Empty;

            }
            set
            {
                ViewState["DataGridViewID"] = value;
            }
        }
        public List<IDGColumn> GridColumns
        {
            get
            {
                // Built once per control instance. Keeps each data group column whose Name matches
                // a grid BoundField's DataField, in the grid's column order.
                if (m_GridColumns == null)
                {
                    m_GridColumns = new List<IDGColumn>();
                    Control c = Parent.FindControl(DataGridViewID);
                    if (c is AspBasePortalGrid)
                    {
                        AspBasePortalGrid grid = c as AspBasePortalGrid;
                        IDGColumnCollection colList;
                        foreach (BoundField col in grid.Columns)
                        {
                            colList = DataGroup.DGColumns;
                            foreach (IDGColumn dgCol in colList)
                                if (dgCol.Name == col.DataField)
                                    m_GridColumns.Add(dgCol);
                        }
                    }
                }
                return m_GridColumns;
            }
        }
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            this.Controls.Add(m_Table);
            m_Table.EnableViewState = false;
            m_ApplyFilter = new AspApplayFilter();
            // Added last, so it stays below every condition row that is inserted later.
            this.m_Table.Rows.Add(m_ApplyFilter);
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (Page.Session[this.UniqueID] == null)
            {
                // Runs only when the session has no criteria yet. The seed condition uses the data
                // group's first column, " AND " and "=".
                Page.Session.Add(this.UniqueID, new DBCriteria());
                DBCriteriaItem item = new DBCriteriaItem(DataGroup.DGColumns[0].Name);
                item.Operator = " AND ";
                item.ValueOperator = "=";
                DBCriteria.DBCriteriaItemsCollection.Add(item);
            }
        }
        private string GetDataGroupName()
        {
            Control c = Parent.FindControl(DataGridViewID);
            if (c is IPortalControl)
            {
                IPortalModelManagerService modelService = oXPortalProxy.Proxy.PortalServices.GetService(typeof(IPortalModelManagerService)) as IPortalModelManagerService;
                // Gets the grid's model through its UMID and returns that model's data group name;
                // any other control or a failed lookup gives an empty string.
                ServiceReturn<IBaseModel> rs = modelService.GetModel((c as IPortalControl).UMID);
                if (rs.Sucess && rs.Object is IPortalGridView)
                {
                    IPortalGridView ct = rs.Object as IPortalGridView;
                    return ct.DataGroup;
                }
            }
            return string.Empty;
        }
        protected override bool OnBubbleEvent(object source, EventArgs args)
        {
            base.OnBubbleEvent(source, args);
            // The new and delete commands return true, which stops the event here and also skips
            // the grid repositioning. Apply and clear fall through to UpdateGridPosition and
            // return false.
            if (args is DynamicFilterCommandEventArgs)
            {
                DynamicFilterCommandEventArgs e = args as DynamicFilterCommandEventArgs;
                if (e.CommandName=="NewCriteriaItem")
                {
                    DBCriteriaItem item = new DBCriteriaItem(DataGroup.DGColumns[0].Name);
                    item.Operator = " AND ";
                    item.ValueOperator = "=";
                    DBCriteria.DBCriteriaItemsCollection.Add(item);
                    AspDBCriteriaItem criteriaItem = new AspDBCriteriaItem(this, item);
                    m_Table.Rows.AddAt(AddIndex, criteriaItem);
                    criteriaItem.DataBind();
                    return true;
                }
                else if (e.CommandName =="DeleteCriteriaItem")
                {
                    AspDBCriteriaItem criteriaItem = source as AspDBCriteriaItem;
                    // The row index doubles as the criteria index. This works because condition
                    // rows are added in the same order as their items and all of them sit before
                    // the apply-filter row.
                    int index = m_Table.Rows.GetRowIndex(criteriaItem);
                    m_Table.Rows.RemoveAt(index);
                    DBCriteria.DBCriteriaItemsCollection.RemoveAt(index);
                    return true;
                }
                else if (e.CommandName == "APPLY_FILTER")
                {
                    ApplyFilter();
                }
                else if (e.CommandName == "CLEAR_FILTER")
                {
                    DBCriteria.DBCriteriaItemsCollection.Clear();
                    m_Table.Rows.Clear();
                    // Clearing removes every row, so the apply-filter row has to be added again as
                    // the only remaining row.
                    m_Table.Rows.Add(m_ApplyFilter);
                }
                UpdateGridPosition();
            }
            return false;
        }
        protected override void CreateChildControls()
        {
            base.CreateChildControls();
            // Each stored condition gets a row, inserted just above the apply-filter row so the
            // session order is kept.
            foreach (DBCriteriaItem item in this.DBCriteria)
            {
                AspDBCriteriaItem criteriaItem = new AspDBCriteriaItem(this, item);
                m_Table.Rows.AddAt(AddIndex, criteriaItem);
                criteriaItem.DataBind();
            }
            UpdateGridPosition();
        }
        protected PBDataSource GetDataSource()
        {
            PBDataSource dataSource = null;
            Control c = Parent.FindControl(DataSourceID);
            if (c is PBDataSource)
                dataSource = c as PBDataSource;
            // If DataSourceID names no PBDataSource, falls back to a control named after the grid
            // with "_DS" added.
            if (dataSource == null)
            {
                c = Parent.FindControl(DataGridViewID + "_DS");
                if (c is PBDataSource)
                    dataSource = c as PBDataSource; ;
            }
            return dataSource;
        }
        protected void ApplyFilter()
        {
            // Binds the condition rows first, then sets the merged criteria on the data source and
            // binds the whole page.
            m_Table.DataBind();
            PBDataSource dataSource = GetDataSource();
            if (dataSource != null)
            {
                dataSource.Criteria = GetSelectFilter();
                this.Page.DataBind();
            }
        }
        protected void UpdateGridPosition()
        {
            Control c = Parent.FindControl(DataGridViewID);
            if (c is IPortalControl)
            {
                (c as IPortalControl).Y = Y + 30 * (m_Table.Rows.Count + 1);
            }
        }
        protected DBCriteria GetGridViewFiter()
        {
            Control c = Parent.FindControl(DataGridViewID);
            if (c is IPortalControl)
            {
                IPortalModelManagerService modelService = oXPortalProxy.Proxy.PortalServices.GetService(typeof(IPortalModelManagerService)) as IPortalModelManagerService;
                // Fetches the grid's own select filter from the model service; null if the control
                // is not a portal control or the call fails.
                ServiceReturn<DBCriteria> rs = modelService.GetGridSelectFilter((c as IPortalControl).UMID);
                if (rs.Sucess)
                {
                    return rs.Object;
                }
            }
            return null;
        }
        private DBCriteria GetSelectFilter()
        {
            DBCriteria myCiteria = this.DBCriteria.Clone() as DBCriteria;
            DBCriteria gridCriteria = GetGridViewFiter();
            DBCriteria newCritera = new DBCriteria();
            // If both sets have conditions, they are combined. Otherwise whichever set is
            // non-empty is used alone, or an empty criteria if neither has any.
            if (myCiteria != null && myCiteria.DBCriteriaItemsCollection.Count > 0)
            {
                if (gridCriteria != null && gridCriteria.DBCriteriaItemsCollection.Count > 0)
                {
                    for (int i = 0; i < myCiteria.DBCriteriaItemsCollection.Count; i++)
                    {
                        DBCriteriaItem item = myCiteria.DBCriteriaItemsCollection[i];
                        if (i == 0)
                        {
                            // The first user condition's operator becomes " ( ", which opens the
                            // user group.
                            if (item.Operator != " ( ")
                                item.Operator = " ( ";
                        }
                        newCritera.DBCriteriaItemsCollection.Add(item);
                    }
                    if (gridCriteria != null)
                    {
                        for (int i = 0; i < gridCriteria.DBCriteriaItemsCollection.Count; i++)
                        {
                            DBCriteriaItem item = gridCriteria.DBCriteriaItemsCollection[i];
                            if (i == 0)
                            {
                                // The first grid condition's operator becomes " ) AND ( ", which
                                // joins the two groups. With user conditions A and B and grid
                                // condition G, the operators run " ( " on A, B's own operator,
                                // then " ) AND ( " on G.
                                item.Operator = " ) AND ( ";
                            }
                            newCritera.DBCriteriaItemsCollection.Add(item);
                        }
                    }
                }
                else
                    newCritera = myCiteria;
            }
            else if (gridCriteria != null)
                newCritera = gridCriteria;
            // Runtime values are filled into whichever criteria was chosen before it is returned.
            ASPHelper.SetRuntimeValues(newCritera);
            return newCritera;
        }
    }
}
