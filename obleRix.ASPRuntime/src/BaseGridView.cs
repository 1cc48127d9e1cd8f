/*
 * Extends GridView with fixed default styling, paging and sorting, and ties it to the portal's
 * PBDataSource. Whenever the data source is fetched, SelectFilter becomes its criteria and the
 * source's key names replace DataKeyNames. Sort choices are passed to the PBDataSourceView. The
 * page index is kept in session under the ClientID and restored on every load. When there are no
 * rows, a header plus an empty-data row is rendered instead of nothing. Postback commands other
 * than Page and Sort are sent to a virtual EventHandler. Before rendering, the width is set to the
 * sum of the column widths.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Collections;
using PortalBuilder.Base;
using System.Collections.Specialized;
using System.Web.UI;

namespace PortalBuilder.ASP
{

    public class BaseGridView : GridView
    {
        protected DBCriteria m_SelectFilter = null;
        protected bool m_ShowSelectColumn = true;
        
        /// <summary>
        /// Defaults set here can be overwritten later; AspBasePortalGrid copies header and
        /// alternating styles and paging values from the model over them.
        /// </summary>
        public BaseGridView()
        {
            this.HeaderStyle.Width = 150;
            this.HeaderStyle.Font.Bold = true;
            this.HeaderStyle.Font.Name = "Verdana";
            this.HeaderStyle.Font.Size = FontUnit.Point(8);
            this.HeaderStyle.Height = 35;

            this.RowStyle.Height = 35;
            this.RowStyle.Width = 150;
            this.RowStyle.Font.Bold = false;
            this.RowStyle.Font.Name = "Verdana";
            this.RowStyle.Font.Size = FontUnit.Point(8);

            this.AlternatingRowStyle.Height = 35;
            this.AlternatingRowStyle.Width = 150;
            this.AlternatingRowStyle.Font.Bold = false;
            this.AlternatingRowStyle.Font.Name = "Verdana";
            this.AlternatingRowStyle.Font.Size = FontUnit.Point(8);


            this.FooterStyle.Height = 35;

            // A fixed table layout makes the browser use the set column widths instead of sizing
            // columns to their content.
            this.Style.Add("table-layout", "fixed");


            this.AutoGenerateColumns = false;
            this.ShowHeader = true;
            this.PagerSettings.Visible = true;
            this.PagerSettings.Mode = PagerButtons.NumericFirstLast;
            this.AllowPaging = true;
            this.AllowSorting = true;
            this.PageIndexChanged += new EventHandler(BaseGridView_PageIndexChanged);
            this.PageIndexChanging += new GridViewPageEventHandler(BaseGridView_PageIndexChanging);
            this.Sorting += new GridViewSortEventHandler(BaseGridView_Sorting);

        }

        /// <summary>
        /// Passes the chosen sort column and direction to the data view, so the data source sorts
        /// on the next select. This assumes the view is a PBDataSourceView.
        /// </summary>
        void BaseGridView_Sorting(object sender, GridViewSortEventArgs e)
        {
            string x = e.SortExpression;
            DataSourceView data = this.GetData();
            (data as PBDataSourceView).SortParameterName = e.SortExpression;
            (data as PBDataSourceView).SortDirection = e.SortDirection;
        }

        /// <summary>
        /// The new index is stored in both PageIndex and the session, so OnLoad can restore it on
        /// the next request. For example, clicking page 3 stores 2 under
        /// "&lt;ClientID&gt;.CurrentPageIndex".
        /// </summary>
        void BaseGridView_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            this.PageIndex = e.NewPageIndex;
            this.CurrentPageIndex = e.NewPageIndex;
        }

        void BaseGridView_PageIndexChanged(object sender, EventArgs e)
        {
        }

        ~BaseGridView()
        {
        }


        public DBCriteria SelectFilter
        {
            get { return m_SelectFilter; }
            set { m_SelectFilter = value; }
        }
        public bool ShowSelectColumn
        {
            get
            {
                return m_ShowSelectColumn;
            }
            set
            {
                m_ShowSelectColumn = value;
            }
        }

        /// <summary>
        /// The session key includes the ClientID, so several grids keep separate page indexes. The
        /// value is 0 when nothing is stored. Page and its session must be available.
        /// </summary>
        public int CurrentPageIndex
        {
            get
            {
                return this.Page.Session[this.ClientID + ".CurrentPageIndex"] != null ? (int)this.Page.Session[this.ClientID + ".CurrentPageIndex"] : 0;                   
            }
            set
            {
                this.Page.Session[this.ClientID + ".CurrentPageIndex"] = value;
            }
        }



        public override SortDirection SortDirection
        {
            get
            {
                return base.SortDirection;
            }
        }

        public override string SortExpression
        {
            get
            {
                return base.SortExpression;
            }
        }
        /// <summary>
        /// Every time the data source is fetched, it receives the current SelectFilter. The grid's
        /// key names are then overwritten by the ones the source reports.
        /// </summary>
        protected override System.Web.UI.IDataSource GetDataSource()
        {
            IDataSource ds = base.GetDataSource();
            if (ds is PBDataSource)
            {
                (ds as PBDataSource).Criteria = this.SelectFilter;

                this.DataKeyNames = (ds as PBDataSource).GetDataKeyNames();
            }
            return ds;
        }
        /// <summary>
        /// Marks the row as selected and passes its data key values to the view's SelectItem.
        /// rowIndex must lie within DataKeys.
        /// </summary>
        protected virtual void SelectRow(int rowIndex)
        {
            this.SelectedIndex = rowIndex;
            IOrderedDictionary keys = this.DataKeys[rowIndex].Values;

            DataSourceView data = this.GetData();
            (data as PBDataSourceView).SelectItem(keys);
        }
        /// <summary>
        /// Arguments of the form "Name$Arg" are split at '$'. Page and Sort are left to GridView;
        /// any other name goes to EventHandler. For example, "Delete$4" calls
        /// EventHandler("Delete", "4"). Only the text between the first and second '$' becomes the
        /// argument.
        /// </summary>
        protected override void RaisePostBackEvent(string eventArgument)
        {
            if (eventArgument != null && eventArgument.IndexOf('$') > 0)
            {

                string[] parts = eventArgument.Split('$');
                string commndName = parts[0];
                string commandArgumnet = parts[1];
                if(commndName != "Page" && commndName != "Sort")
                EventHandler(commndName, commandArgumnet);
                else
                base.RaisePostBackEvent(eventArgument);

            }
            else
            {
                base.RaisePostBackEvent(eventArgument);
            }
        }

        /// <summary>
        /// When binding yields no rows, the base output is replaced by a table holding a header row
        /// and a single empty-data row, so the column headers stay visible.
        /// </summary>
        protected override int CreateChildControls(System.Collections.IEnumerable dataSource, bool dataBinding)
        {
            int rowsCount = base.CreateChildControls(dataSource, dataBinding);

            #region Custom ChildControl Creation

            if (rowsCount == 0)
            {
                

                
                Table gridTable = CreateChildTable();


                
                DataControlField[] fields;
                // Header cells come from generated columns when AutoGenerateColumns is on, and
                // from Columns otherwise.
                if (this.AutoGenerateColumns)
                {
                    PagedDataSource ds = new PagedDataSource();
                    ds.DataSource = dataSource;
                    ICollection AutoCols = base.CreateColumns(ds, true);
                    fields = new DataControlField[AutoCols.Count];
                    AutoCols.CopyTo(fields, 0);
                }
                else
                {
                    fields = new DataControlField[this.Columns.Count];
                    this.Columns.CopyTo(fields, 0);
                }



                // Indexes of -1 mark a row that is not tied to any data item.
                GridViewRow headerRow = base.CreateRow(
                  -1,
                  -1,
                   DataControlRowType.Header,
                  DataControlRowState.Normal);
                this.InitializeRow(headerRow, fields);
                gridTable.Rows.Add(headerRow);



                bool createdSelectdRow = false;

                

                GridViewRow emptyRow = new GridViewRow(-1, -1, DataControlRowType.EmptyDataRow, DataControlRowState.Normal);
                TableCell cell = new TableCell();
                // The single empty-data cell spans every column.
                cell.ColumnSpan = fields.Length;
                cell.Width = Unit.Percentage(100);

                
                if (this.EmptyDataTemplate != null)
                {
                    this.EmptyDataTemplate.InstantiateIn(cell);
                }
                else if (!String.IsNullOrEmpty(this.EmptyDataText))
                {
                    cell.Controls.Add(new LiteralControl(this.EmptyDataText));
                }

                emptyRow.Cells.Add(cell);
                gridTable.Rows.Add(emptyRow);
                // Whatever the base created is cleared, so only the custom table is rendered.
                this.Controls.Clear();
                this.Controls.Add(gridTable);

            }

            #endregion

            // The base row count is returned unchanged, including 0.
            return rowsCount;
        }
        protected override void DataBind(bool raiseOnDataBinding)
        {
            
            DataSourceView data = this.GetData();
            
            base.DataBind(raiseOnDataBinding);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Restores the page index saved in session on every load, so the grid returns to the
            // last page the user viewed.
            this.PageIndex = this.CurrentPageIndex;

        }
        /// <summary>
        /// Adds a sort image to the header cell of the BoundField whose DataField equals
        /// SortExpression. The counter also steps over non-bound fields, so the index follows the
        /// column position.
        /// </summary>
        protected override void OnRowCreated(GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.Header)
            {
                if (SortExpression != string.Empty)
                {
                    int columnIndex = -1;
                    int i = -1;

                    foreach (DataControlField dcf in Columns)
                    {
                        i++;
                        if (dcf is BoundField)
                        {
                            if ((dcf as BoundField).DataField == SortExpression)
                            {
                                columnIndex = i;
                                break;
                            }
                        }
                    }
                    if (columnIndex != -1)
                    {
                        GridViewRow gvr = e.Row;
                        System.Web.UI.WebControls.Image img = new System.Web.UI.WebControls.Image();
                        // Descending sort shows one image; any other direction shows the other.
                        if (SortDirection == SortDirection.Descending)
                            img.ImageUrl = "~/Images/StrelkaNadolu.png";
                        else
                            img.ImageUrl = "~/Images/StrelkaNagore.png";

                        e.Row.Cells[columnIndex].Controls.Add(new LiteralControl(" "));
                        e.Row.Cells[columnIndex].Controls.Add(img);
                    }
                }
            }
            base.OnRowCreated(e);
        }

        /// <summary>
        /// Receives custom postback commands. It does nothing by default, and subclasses override
        /// it.
        /// </summary>
        protected virtual void EventHandler(string commndName, string commandArgumnet)
        {
            
        }

        /// <summary>
        /// Sums the item widths of all columns and sets the grid width to that total in pixels. For
        /// example, widths of 100, 150 and unset give 250px. If the total is 0, the existing width
        /// is kept.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            double width = 0;
            foreach (DataControlField col in this.Columns)
            {
                width += col.ItemStyle.Width.Value;
            }
            if (width != 0) this.Width = Unit.Pixel((int)width);
            base.Render(writer);
        }
    }
}
