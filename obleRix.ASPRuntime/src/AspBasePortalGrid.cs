/*
 * Builds a portal grid control on top of BaseGridView and configures it from the stored portal
 * model. During OnInit it creates the inner grid and copies over the size, data source ID and
 * trimmed key names. It attaches a select filter, taken first from the preview page's role-based
 * filter and otherwise from the stored grid filter, and fills its runtime values. It then loads
 * the model by this control's UMID, copies header, alternating-row, grid-line and border settings,
 * pushes borders onto declared columns with a matching UMID, and adds the declared columns. Paging
 * and summed summary rows are set last. BoudFiledSource is a bound column that shows the text
 * looked up in another data group instead of the stored value.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using PortalBuilder.Base;
using PortalBuilder.Model;
using PortalBuilder.Proxy;
using PortalBuilder.PortalServices;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data.SqlTypes;
using PortalBuilder.DatabaseProvider;

namespace PortalBuilder.ASP
{
    public class BoudFiledSource : BoundField
    {
        public BoudFiledSource()
            : base()
        {

        }

        ~BoudFiledSource()
        {
        }

        /// <summary>
        /// Name of the data group searched for the display text. It is kept in ViewState so it
        /// survives postbacks, and it reads as an empty string when unset.
        /// </summary>
        public string SourceDataGroup
        {
            get
            {
                return ViewState["SourceDataGroup"] != null ? (string)ViewState["SourceDataGroup"] : string.Empty;
            }
            set
            {
                ViewState["SourceDataGroup"] = value;
            }
        }

        /// <summary>
        /// Column in SourceDataGroup whose value is shown in the cell.
        /// </summary>
        public string SourceTextColumn
        {
            get
            {
                return ViewState["SourceTextColumn"] != null ? (string)ViewState["SourceTextColumn"] : string.Empty;
            }
            set
            {
                ViewState["SourceTextColumn"] = value;
            }
        }

        /// <summary>
        /// Column in SourceDataGroup that is compared with the cell's bound value.
        /// </summary>
        public string SourceValueColumn
        {
            get
            {
                return ViewState["SourceValueColumn"] != null ? (string)ViewState["SourceValueColumn"] : string.Empty;
            }
            set
            {
                ViewState["SourceValueColumn"] = value;
            }
        }

        /// <summary>
        /// Runs one lookup query for every bound cell. For example, with a bound value of 7 and a
        /// SourceValueColumn of "Id", the criteria is Id = 7, and the SourceTextColumn of the first
        /// returned row replaces 7. If the query fails or returns no row, the raw value 7 is shown.
        /// </summary>
        protected override void OnDataBindField(object sender, EventArgs e)
        {
            DataControlFieldCell cell = sender as DataControlFieldCell;
            if (cell != null)
            {
                // The row's data item comes from the cell's parent row, and DataField names the
                // property read from it.
                object data = DataBinder.GetPropertyValue(DataBinder.GetDataItem(cell.Parent), DataField);
                if (data == null) return;
                IDBDataModelProvider provider =
                (IDBDataModelProvider)oXPortalProxy.Proxy.DBProvider.GetProvider(typeof(IDBDataModelProvider));
                DBCriteria criteria = new DBCriteria();
                DBCriteriaItem item = new DBCriteriaItem();
                item.ColumnName = this.SourceValueColumn;
                item.ValueOperator = "=";
                // The value is always sent as its string form and compared with "=".
                item.Value = data.ToString();
                criteria.DBCriteriaItemsCollection.Add(item);

                DBProviderReturn<SafeDataReader> result = provider.ExecuteReader(this.SourceDataGroup, criteria);

                if (result.Sucess)
                {
                    try
                    {
                        // Only the first matching row is read, so any further matches are ignored.
                        if (result.Object.Read())
                        {
                            data = result.Object.GetValue(this.SourceTextColumn);
                        }
                    }
                    finally
                    {
                        result.Object.Close();
                    }
                }

                if (data == null) throw new Exception("No value found");
                string text = data.ToString();

                // A bound field in edit mode puts a TextBox in the cell, so the text goes there;
                // otherwise it goes into the cell's Text.
                if (cell.Controls.Count > 0)
                {
                    TextBox tbx1 = cell.Controls[0] as TextBox;
                    if (tbx1 != null) tbx1.Text = text;
                }
                else cell.Text = text;
            }
        }
    }


    /// <summary>
    /// Inner markup of the control is parsed into the Columns property.
    /// </summary>
    [ParseChildren(true, "Columns")]
    public class AspBasePortalGrid : ASPPortalControl, IRequestPermissions2, IPortalGridView, IPortalControl, IBaseModel, ICloneable
    {
        /// <summary>
        /// Columns declared in markup, or empty when none are given. InitializeGridView adds them to
        /// the inner grid in their declared order.
        /// </summary>
        protected DataControlFieldCollection m_Columns = new DataControlFieldCollection();
        protected TableItemStyle m_AlternatingRowStyle = new TableItemStyle();
        protected TableItemStyle m_HeaderStyle = new TableItemStyle();
        protected DBCriteria m_SelectFilter = null;
        protected bool m_CanInsert = true;
        /// <summary>
        /// The inner grid is created by InitializeGridView, which reuses it if it already exists.
        /// </summary>
        protected BaseGridView m_GridView = null;
        /// <summary>
        /// Only created when the stored model has a summary row with at least one column.
        /// </summary>
        protected GridViewHelper m_GridViewHelper = null;
        public AspBasePortalGrid()
        {

        }
        ~AspBasePortalGrid()
        {
        }
        public string DataGroup
        {
            get
            {
                return ViewState["DataGroup"] != null ? (string)ViewState["DataGroup"] : string.Empty;
            }
            set
            {
                ViewState["DataGroup"] = value;
            }
        }
        public DataControlFieldCollection Columns
        {
            get
            {
                // The page parser adds the markup's columns to the collection it reads here.
                if (m_Columns == null)
                    m_Columns = new DataControlFieldCollection();
                return m_Columns;
            }
            set
            {
                m_Columns = value;
            }
        }
        /// <summary>
        /// Read only in InitializeGridView, so a change made after OnInit does not reach the inner
        /// grid.
        /// </summary>
        public string DataSourceID
        {
            get
            {
                return ViewState["DataSourceID"] != null ? (string)ViewState["DataSourceID"] : string.Empty;
            }
            set
            {
                ViewState["DataSourceID"] = value;
            }
        }
        /// <summary>
        /// Comma-separated key column names. For example, "Id, Code" becomes ["Id", "Code"] after
        /// splitting and trimming.
        /// </summary>
        public string DataKeyNames
        {
            get
            {
                return ViewState["DataKeyNames"] != null ? (string)ViewState["DataKeyNames"] : string.Empty;
            }
            set
            {
                ViewState["DataKeyNames"] = value;
            }
        }
        public TableItemStyle AlternatingRowStyle
        {
            get
                    {
                        return m_AlternatingRowStyle;
                    }
                    set
                    {
                        m_AlternatingRowStyle = value;
            }
        }
        public TableItemStyle HeaderStyle
        {
            get
                {
                return m_HeaderStyle;
            }
            set
            {
                m_HeaderStyle = value;
            }
        }
        public bool CanInsert
        {
            get
            {
                return m_CanInsert;
            }
            set
            {
                m_CanInsert = value;
            }
        }
        /// <summary>
        /// Unlike the other ViewState-backed properties, this one returns null rather than an empty
        /// string when unset.
        /// </summary>
        public string SelectPage
        {
            get
            {
                return ViewState["SelectPage"] != null ? (string)ViewState["SelectPage"] : null;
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
                return ViewState["InsertPage"] != null ? (string)ViewState["InsertPage"] : null;
            }
            set
            {
                ViewState["InsertPage"] = value;
            }
        }
        public DBCriteria SelectFilter
        {
            get { return m_SelectFilter; }
            set { m_SelectFilter = value; }
        }
        /// <summary>
        /// The inner grid is built and added during Init, so it is part of the control tree before
        /// view state is loaded and postback events are raised.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            InitializeGridView();
            Controls.Add(m_GridView);
        }

        /// <summary>
        /// Subclasses override this to supply a derived grid type.
        /// </summary>
        protected virtual BaseGridView CreateGridViewInstance()
        {
            return new BaseGridView();
        }

        protected virtual void InitializeGridView()
        {
            if (m_GridView == null) m_GridView = CreateGridViewInstance();

            m_GridView.Width = this.Width;
            m_GridView.Height = this.Height;           
            m_GridView.DataSourceID = DataSourceID;
            if (!string.IsNullOrEmpty(this.DataKeyNames))
            {
                string[] keyNames = this.DataKeyNames.Split(',');
                if (keyNames != null)
                {
                    // Trimming removes the spaces left after the commas so the names match the
                    // data columns.
                    for (int i = 0; i < keyNames.Length; i++) keyNames[i] = keyNames[i].Trim();
                }
                m_GridView.DataKeyNames = keyNames;
            }

            // A fresh filter is fetched on every init. Its runtime values are filled in before the
            // grid gives it to the data source.
            m_GridView.SelectFilter = this.GetSelectFilter();
            ASPHelper.SetRuntimeValues(m_GridView.SelectFilter);

            IPortalGridView gv = null;
            IPortalModelManagerService service = 
                (IPortalModelManagerService)oXPortalProxy.Proxy.PortalServices.GetService(typeof(IPortalModelManagerService));
            // If the model is missing or is not a grid model, gv stays null and the style, border,
            // paging and summary steps are skipped.
            ServiceReturn<IBaseModel> result = service.GetModel(this.UMID);
            if (result != null && result.Object is IPortalGridView)
            {
                gv = result.Object as IPortalGridView;
                m_GridView.HeaderStyle.CopyFrom(gv.HeaderStyle);
                m_GridView.AlternatingRowStyle.CopyFrom(gv.AlternatingRowStyle);
                m_GridView.GridLines = gv.GridLines;
                m_GridView.BorderStyle = gv.BorderStyle;
                m_GridView.BorderWidth = gv.BorderWidth;
                m_GridView.BorderColor = gv.BorderColor;
                
                // Each model column is matched to the declared column that has the same UMID.
                // Declared columns that do not implement IBaseModel never match.
                if (m_Columns != null)
                {
                    foreach (CGridCollumn column in gv.GridColumns)
                    {
                        DataControlField bf = null;

                        foreach (object o in m_Columns)
                        {
                            DataControlField c = (DataControlField)o;
                            if (c is IBaseModel)
                                if ((c as IBaseModel).UMID == ((IBaseModel)column).UMID)
                                {
                                    bf = c;
                                    break;
                                }
                        }
                        if (bf != null)
                        {
                            // Cell borders are copied only when grid lines are shown, so the cell
                            // borders match the table border.
                            if (this.m_GridView.GridLines != GridLines.None)
                            {
                                bf.ItemStyle.BorderColor = gv.BorderColor;
                                bf.ItemStyle.BorderStyle = gv.BorderStyle;
                                bf.ItemStyle.BorderWidth = gv.BorderWidth;

                                bf.HeaderStyle.BorderColor = gv.BorderColor;
                                bf.HeaderStyle.BorderStyle = gv.BorderStyle;
                                bf.HeaderStyle.BorderWidth = gv.BorderWidth;
                            }

                        }
                    }
                }
            }


            // All declared columns are added whether or not they matched a model column.
            if (m_Columns != null)
            {
                foreach (object o in m_Columns)
                {
                    DataControlField c = (DataControlField)o;
                    m_GridView.Columns.Add(c);
                }
            }

            // Without a model, paging keeps the BaseGridView defaults: paging on with GridView's
            // default page size of 10.
            if (gv == null) return;

            m_GridView.AllowPaging = gv.AllowPaging;
            m_GridView.PageSize = gv.PageSize;

            if (gv.SummaryRow != null)
            {
                if (gv.SummaryRow.ColumnNames.Count > 0)
                {
                    m_GridViewHelper = new GridViewHelper(m_GridView);
                    m_GridViewHelper.Style = gv.SummaryRow.Style;

                    // Each named column gets a Sum summary through the helper.
                    foreach (string s in gv.SummaryRow.ColumnNames) m_GridViewHelper.RegisterSummary(s, SummaryOperation.Sum);
                }
            }
        }

        /// <summary>
        /// Returns the filter for the grid's rows. A role-based filter from the parent preview page
        /// takes priority, and the stored grid filter is the fallback.
        /// </summary>
        protected DBCriteria GetSelectFilter()
        {
            DBCriteria dBCriteria = null;
            IPortalModelManagerService service = (IPortalModelManagerService)oXPortalProxy.Proxy.PortalServices.GetService(typeof(IPortalModelManagerService));
            ServiceReturn<DBCriteria> filterReturn = service.GetGridSelectFilter(this.UMID);

            // The preview filter is used only when this control's direct parent is an
            // AspPreviewPage that names a filter model.
            if (this.Parent is AspPreviewPage)
            {
                string filterUMID = (this.Parent as AspPreviewPage).DGFilterUMID;
                if (!string.IsNullOrEmpty(filterUMID))
                {
                    ServiceReturn<IBaseModel> result = service.GetModel(filterUMID);
                    if (result.Sucess)
                    {
                        IDGFilter filter = result.Object as IDGFilter;
                        if (filter != null)
                        {
                            // The filter model is turned into criteria for the current user's
                            // role.
                            dBCriteria = ASPHelper.GetFilterByUserRole(filter);                            
                        }
                    }
                }
            }

            if (dBCriteria == null)
            {
                ServiceReturn<DBCriteria> data = service.GetGridSelectFilter(this.UMID);
                // A failed lookup of the stored filter is rethrown.
                if (!data.Sucess) throw data.Exception;
                // A clone is returned rather than the service's own instance, and the caller then
                // fills runtime values into it.
                if (data.Object != null) dBCriteria = data.Object.Clone() as DBCriteria;
            }
            
            // This can be null when neither source provides a filter.
            return dBCriteria;
        }

        public List<IRequestPermissionItem> PermissionItems
        {
            get
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }

        public bool AutoGenerateEditButton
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

        public bool AutoGenerateSelectButton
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

        public int CellPadding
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

        public GridColumnsCollection GridColumns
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

        public GridLines GridLines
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

        string[] IPortalGridView.DataKeyNames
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

        public bool AllowPaging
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

        public int PageSize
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

        public SummaryRow SummaryRow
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
    }
}
