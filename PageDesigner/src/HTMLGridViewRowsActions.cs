/*
 * Renders a grid-with-row-actions model as a designer table and exposes the model's grid settings
 * as designer properties. GetHTMLString builds a header row and three body rows. With a DataGroup
 * set, it resolves the group through the model-manager service, labels each header from the
 * language service by column StringID, and fills body cells with non-breaking spaces; without one
 * it draws a fixed four-column placeholder. Header and alternating-row cell attributes come from
 * HeaderStyle and AlternatingRowStyle through the helper methods. Properties delegate to the model
 * through GridView, and only some setters call OnRefresh.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web.UI.WebControls;
using PortalBuilder.Model;
using PortalBuilder.Base;
using System.Drawing.Design;
using System.ComponentModel;
using PortalBuilder.PortalServices;

namespace PageDesigner
{
    public class HTMLGridViewRowsActions : HTMLControl, IPortalGridViewRowActions
    {

        /// <summary>
        /// Holds the result of the most recent data-group lookup made by GetHTMLString.
        /// </summary>
        ServiceReturn<IDataGroup> dgReturn;


        /// <summary>
        /// Resolved once from the service registry, when the instance is created; every data-group
        /// lookup in GetHTMLString goes through it.
        /// </summary>
        PortalBuilder.PortalServices.IPortalModelManagerService service = (PortalBuilder.PortalServices.IPortalModelManagerService)
            oXPortalServices.Services.GetService(typeof(PortalBuilder.PortalServices.IPortalModelManagerService));

        public HTMLGridViewRowsActions(PortalGridViewRowActions portalGridView)
            : base(portalGridView)
        {
        }
        public override string GetHTMLString()
        {
            WebColorConverter c = new WebColorConverter();

            // The table fills the wrapper div from its origin; placement and size come from the
            // div's style.
            string tableStyle = "style = \"width: 100%;height: 100%;left: 0px;top: 0px;z-index: 0; position=inherit;\"";

            // WebColorConverter turns BorderColor into an HTML colour string, such as a colour
            // name or a #RRGGBB value; cellspacing is fixed at 0.
            string table = "<table " + tableStyle + " "
                        + "border = \"" + this.BorderWidth + "\" cellpadding=\"" + this.CellPadding + "\" cellspacing=\"0\" bordercolor=\""
                        + c.ConvertToString(this.BorderColor) + "\"" + ">";

            string endTable = "</table>";
            string row = "<tr>";
            string endRow = "</tr>";
            // Plain header tag used only for the placeholder columns; the bound branch builds its
            // own tag per column with a font style.
            string header = "<th " + getHeaderAttributes() + ">";
            string endHeader = "</th>";
            string cell = "<td>";
            string endCell = "</td>";

            string htmlString = string.Empty;

            htmlString += table;
            htmlString += row;

            int numberOfColumns = 0;

            IDataGroup dataGroup = null;

            // A set DataGroup switches the output from placeholder columns to columns taken from
            // GridColumns.
            if (this.DataGroup != null)
            {
                // The name is tried first as a data group and then as a data view group; if both
                // lookups fail, the second lookup's exception is thrown out of GetHTMLString.
                dgReturn = service.GetDataGroup(this.DataGroup);
                if (dgReturn.Sucess)
                {
                    dataGroup = dgReturn.Object;
                }
                else
                {
                    dgReturn = service.GetDataViewGroup(this.DataGroup);
                    if (dgReturn.Sucess)
                    {
                        dataGroup = dgReturn.Object;
                    }
                    else
                        throw dgReturn.Exception;
                }

                foreach (CGridCollumn column in this.GridColumns)
                {
                    // Each header shows the language service's string for the column's StringID.
                    ILanguageService lang = (ILanguageService)oXPortalServices.Services.GetService(typeof(ILanguageService));
                    string text = lang.GetString(column.StringID);

                    // Bound headers append the HeaderStyle font as an inline style after the
                    // header attributes.
                    htmlString += "<th " + getHeaderAttributes() + getFontStyle(this.HeaderStyle) + ">"
                               + text + endHeader;

                    numberOfColumns++;
                }
            }
            else
            {
                // Placeholder header: i runs from 0 to 3 inclusive, giving four headers, "column
                // 0" to "column 3".
                for (int i = 0; i <= 3; i++)
                {
                    htmlString += header + "column " + i + endHeader;
                    numberOfColumns++;
                }
            }
            htmlString += endRow;

            // Exactly three body rows (i = 0, 1, 2) are drawn in both branches.
            for (int i = 0; i < 3; i++)
            {
                htmlString += row;

                if (this.DataGroup != null)
                {
                    string temp = "";

                    // Odd rows use the alternate-row attributes: for i = 1, cell is swapped for a
                    // td carrying AlternatingRowStyle attributes, while rows 0 and 2 keep the
                    // plain td.
                    if (i % 2 == 1)
                    {
                        temp = cell;
                        cell = "<td " + getAlternateRowAttributes() + " >";
                    }

                    // One empty cell per grid column, matching the header count of the bound
                    // branch.
                    foreach (CGridCollumn column in this.GridColumns)
                    {
                        htmlString += cell + "&nbsp;" + endCell;
                    }

                    // Restores the plain td, because cell is shared by later rows; without this
                    // step, row 2 would also get the alternate styling.
                    if (!string.IsNullOrEmpty(temp))
                        cell = temp;
                }
                else
                {
                    // Placeholder cells show their index, 0 to 3, under the four placeholder
                    // headers.
                    for (int j = 0; j <= 3; j++)
                    {
                        htmlString += cell + j + endCell;
                    }
                }
                htmlString += endRow;
            }


            htmlString += endTable;

            string style2 = "";
            // The wrapper div carries the absolute position, size, offsets, colours, border and
            // font.
            style2 = style2 + this.StyleBackgroungColor +
                              this.StyleBorder +
                              this.StyleFont +
                              this.StyleForeColor +
                              this.StyleHeight +
                              this.StyleLeft +
                              this.StyleTop +
                              this.StyleWidth +
                              string.Format(this.StylePosition, "absolute");

            style2 = string.Format(style, style2);


            // Final markup is a div with id UMID holding the table, marked
            // contenteditable="false".
            return "<div id=" + UMID + " " + style2 +" contenteditable=\"false\">" + htmlString + "</div>";
        }

        /// <summary>
        /// Header cell attributes come from HeaderStyle; width and height are written as quoted
        /// attribute values.
        /// </summary>
        string getHeaderAttributes()
        {
            WebColorConverter c = new WebColorConverter();
            string returnString = "scope=\"col\" width=\"" + this.HeaderStyle.Width
                                                        + "\" height=\"" + this.HeaderStyle.Height
                                                        + "\" bgcolor=\"" + c.ConvertToString(this.HeaderStyle.BackColor) + "\""
                                                        + " bordercolor=\"" + c.ConvertToString(this.HeaderStyle.BorderColor) + "\""
                                                        + " valign=\"" + this.HeaderStyle.VerticalAlign.ToString() + "\" ";

            // HTML nowrap is added only when HeaderStyle.Wrap is false.
            if (!this.HeaderStyle.Wrap)
                returnString += "nowrap=\"nowrap\" ";

            return returnString;
        }

        /// <summary>
        /// Builds an inline style attribute from a style's font; the italic, decoration and bold
        /// parts are added inside that attribute.
        /// </summary>
        string getFontStyle(TableItemStyle itemStyle)
        {
            // Font size is written in the FontUnit's own string form (e.g. 12pt). Inside this
            // method, the local style hides the base class style format string.
            string style = "style=\" font-family: " + itemStyle.Font.Name + "; font-size: " + itemStyle.Font.Size + ";";

            if (itemStyle.Font.Italic)
                style += "font-style: italic;";

            // Underline and strikeout share one declaration; with both set, it reads
            // "text-decoration: underline line-through ;".
            if (itemStyle.Font.Underline || itemStyle.Font.Strikeout)
            {
                style += "text-decoration: ";
                if (itemStyle.Font.Underline)
                    style += "underline ";
                if (itemStyle.Font.Strikeout)
                    style += "line-through ";
                style += ";";
            }

            if (itemStyle.Font.Bold)
                style += "font-weight: bold;";

            return style + "\" ";

        }

        /// <summary>
        /// Same attributes as the header helper, taken from AlternatingRowStyle and without scope;
        /// used for the td of odd body rows.
        /// </summary>
        string getAlternateRowAttributes()
        {
            WebColorConverter c = new WebColorConverter();
            string returnString = "width=\"" + this.AlternatingRowStyle.Width
                                                        + "\" height=\"" + this.AlternatingRowStyle.Height
                                                        + "\" bgcolor=\"" + c.ConvertToString(this.AlternatingRowStyle.BackColor) + "\""
                                                        + " bordercolor=\"" + c.ConvertToString(this.AlternatingRowStyle.BorderColor) + "\""
                                                        + " valign=\"" + this.AlternatingRowStyle.VerticalAlign.ToString() + "\" ";

            if (!this.AlternatingRowStyle.Wrap)
                returnString += "nowrap=\"nowrap\" ";

            return returnString;
        }

        IPortalGridViewRowActions GridView
        {
            get
            {
                // m_Control viewed as the row-actions grid model; each property below reads and
                // writes through it.
                return m_Control as IPortalGridViewRowActions;
            }
        }

        /// <summary>
        /// This setter calls OnRefresh after storing, as do AutoGenerateEditButton,
        /// AutoGenerateSelectButton, CanInsert, CellPadding, DataGroup, HeaderStyle and
        /// SelectFilter; the remaining setters only store the value.
        /// </summary>
        public System.Web.UI.WebControls.TableItemStyle AlternatingRowStyle
        {
            get
            {
                return GridView.AlternatingRowStyle;
            }

            set
            {
                GridView.AlternatingRowStyle = value;
                OnRefresh();
            }
        }

        public bool AutoGenerateEditButton
        {
            get
            {
                return GridView.AutoGenerateEditButton;
            }
            set
            {
                GridView.AutoGenerateEditButton = value;
                OnRefresh();
            }
        }

        public bool AutoGenerateSelectButton
        {
            get
            {
                return GridView.AutoGenerateSelectButton;
            }
            set
            {
                GridView.AutoGenerateSelectButton = value;
                OnRefresh();
            }
        }

        public bool CanInsert
        {
            get
            {
                return GridView.CanInsert;
            }
            set
            {
                GridView.CanInsert = value;
                OnRefresh();
            }
        }

        public int CellPadding
        {
            get
            {
                return GridView.CellPadding;
            }
            set
            {
                GridView.CellPadding = value;
                OnRefresh();
            }
        }

        /// <summary>
        /// Setting DataGroup changes GetHTMLString from placeholder columns to a lookup of this
        /// group by name.
        /// </summary>
        [Editor("PortalBuilder.Editors.DataGridPropertyNameEditor, obleRix.Editors", typeof(UITypeEditor))]
        public string DataGroup
        {
            get
            {
                return GridView.DataGroup;
            }
            set
            {
                GridView.DataGroup = value;
                OnRefresh();
            }
        }

        public string[] DataKeyNames
        {
            get
            {
                return GridView.DataKeyNames;
            }
            set
            {
                GridView.DataKeyNames = value;
            }
        }

        [Editor("PortalBuilder.Editors.GridColumnsEditor, obleRix.Editors", typeof(UITypeEditor))]
        public GridColumnsCollection GridColumns
        {
            get
            {
                return GridView.GridColumns;
            }
            set
            {
                // GridColumns sets the number of bound headers and cells; this setter doesn't call
                // OnRefresh.
                GridView.GridColumns = value;
            }
        }

        public GridLines GridLines
        {
            get
            {
                return GridView.GridLines;
            }
            set
            {
                GridView.GridLines = value;
            }
        }

        public TableItemStyle HeaderStyle
        {
            get
            {
                return GridView.HeaderStyle;
            }
            set
            {
                GridView.HeaderStyle = value;
                OnRefresh();
            }
        }



        /// <summary>
        /// Browsable(false) hides it from the property grid, as it does SelectPage; it is still
        /// read and written through the model.
        /// </summary>
        [Browsable(false)]
        public string InsertPage
        {
            get
            {
                return GridView.InsertPage;

            }
            set
            {
                GridView.InsertPage = value;
            }
        }

        [Editor("PortalBuilder.Editors.DBCriteriaEditor, obleRix.Editors", typeof(UITypeEditor))]
        public DBCriteria SelectFilter
        {
            get
            {
                return GridView.SelectFilter;
            }
            set
            {
                GridView.SelectFilter = value;
                OnRefresh();
            }
        }

        [Browsable(false)]
        public string SelectPage
        {
            get
            {
                return GridView.SelectPage;
            }
            set
            {
                GridView.SelectPage = value;
            }

        }

        public bool AllowPaging
        {
            get
            {
                return GridView.AllowPaging;
            }
            set
            {
                GridView.AllowPaging = value;
            }
        }


        public int PageSize
        {
            get
            {
                return GridView.PageSize;
            }
            set
            {
                GridView.PageSize = value;
            }
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Editor("PortalBuilder.Editors.GridRowActionCollectionEditor, obleRix.Editors", typeof(System.Drawing.Design.UITypeEditor))]
        public List<IPortalGridViewRowAction> RowActions
        {
            get
            {
                return this.GridView.RowActions;
            }
            set
            {
                this.GridView.RowActions = value;
            }
        }

        /// <summary>
        /// Shown in the property grid through SummaryRow's own type converter.
        /// </summary>
        [TypeConverter(typeof(SummaryRow.SummaryRowTypeConvert))]
        public SummaryRow SummaryRow
        {
            get
            {
                return GridView.SummaryRow;
            }
            set
            {
                GridView.SummaryRow = value;
            }
        }


    }
}
