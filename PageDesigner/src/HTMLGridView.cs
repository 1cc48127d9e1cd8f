/*
 * Renders a design-time HTML preview of a grid model and exposes the model's grid settings for
 * editing. HTMLGridView wraps the PortalGridView held by its base class, and each property reads
 * and writes straight through to that model, with some setters then calling OnRefresh.
 * GetHTMLString builds a table with one header row and two placeholder body rows, styled from the
 * header and alternating-row styles. It wraps that table in an absolutely positioned div keyed by
 * UMID. HTMLGridViewBuilder creates an HTMLGridView from the first constructor value when that
 * value is a PortalGridView.
 */
using System;
using System.Text;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PortalBuilder.Model;
using PortalBuilder.Base;
using PortalBuilder.PortalServices;


namespace PageDesigner
{
    public class HTMLGridView
        :HTMLControl, IPortalGridView        
    {
        
        #region ControlFields
        /// <summary>
        /// Resolved from the shared service registry when each instance is created; GetHTMLString
        /// uses it to look up the data group named by DataGroup.
        /// </summary>
        IPortalModelManagerService service = (IPortalModelManagerService)oXPortalServices.Services.GetService(typeof(IPortalModelManagerService));
        /// <summary>
        /// Holds the result of the most recent data group lookup; each GetHTMLString call with a
        /// non-null DataGroup overwrites it.
        /// </summary>
        ServiceReturn<IDataGroup> dgReturn;                

        #endregion
        
        #region construtor
        
        public HTMLGridView(PortalGridView portalGridView)
            : base (portalGridView)
        {
            
        }
        #endregion


        #region IPortalGridView

        /// <summary>
        /// Typed view of the base class's m_Control, yielding null if that control is not a
        /// PortalGridView; every property below reads and writes through it.
        /// </summary>
        private PortalGridView GridView
        {

            get { return m_Control as PortalGridView; }
        }
                    
        /// <summary>
        /// Besides being stored on the model, this style supplies the cell attributes of the second
        /// body row through getAlternateRowAttributes.
        /// </summary>
        public TableItemStyle AlternatingRowStyle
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
        public Boolean AutoGenerateEditButton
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
        public Boolean AutoGenerateSelectButton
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
        public Boolean CanInsert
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
        /// When this is non-null, GetHTMLString looks the name up first as a data group and then as
        /// a data view group, and builds the header from GridColumns instead of placeholders.
        /// </summary>
        [System.ComponentModel.Editor("PortalBuilder.Editors.DataGridPropertyNameEditor, obleRix.Editors", typeof(System.Drawing.Design.UITypeEditor))]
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
        /// <summary>
        /// Unlike the setters above, this one and those of GridColumns, GridLines, InsertPage,
        /// SelectPage, AllowPaging, PageSize and SummaryRow store the value without calling
        /// OnRefresh.
        /// </summary>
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
        /// <summary>
        /// The preview emits one header cell and one cell per body row for each column in this
        /// collection, but only when DataGroup is set.
        /// </summary>
        [System.ComponentModel.Editor("PortalBuilder.Editors.GridColumnsEditor, obleRix.Editors", typeof(System.Drawing.Design.UITypeEditor))]
        public GridColumnsCollection GridColumns
        {
            get
            {
                return GridView.GridColumns;
            }
            set
            {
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
        [System.ComponentModel.Browsable(false)]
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
        [System.ComponentModel.Editor("PortalBuilder.Editors.DBCriteriaEditor, obleRix.Editors", typeof(System.Drawing.Design.UITypeEditor))]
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
        [System.ComponentModel.Browsable(false)]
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
        public Boolean AllowPaging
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
        [System.ComponentModel.TypeConverter(typeof(SummaryRow.SummaryRowTypeConvert))]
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
        #endregion

        #region HTMLControl Functions
        /// <summary>
        /// Assembles the markup by string concatenation. The table opening tag carries BorderWidth,
        /// CellPadding and BorderColor, followed by the header row, two body rows and the closing
        /// tag. The whole table is then nested in a div whose style comes from the base class
        /// colour, border, font, size and position values.
        /// </summary>
        public override string GetHTMLString()
       {

           //Stylesheet are being inserted to a table here.

           System.Web.UI.WebControls.WebColorConverter colorConvert = new System.Web.UI.WebControls.WebColorConverter();
            // The table fills the div that wraps it at the end, so the div's size and position
            // decide where the grid appears on the design surface.
            string tableStyle = "style = \"width: 100%;height: 100%;left: 0px;top: 0px;z-index: 0; position=inherit;\"";
            string tableStart = "<table " + tableStyle
                + " "
                + "border = \"" + BorderWidth
                + "\" cellpadding=\"" + CellPadding
                + "\" cellspacing=\"0\" bordercolor=\"" + colorConvert.ConvertToString(BorderColor)
                + "\"" + ">";

            string tableEnd = "</table>";
            string rowStart = "<tr>";
            string rowEnd = "</tr>";
            // Built once and reused for every header cell, so all headers share the same
            // HeaderStyle attributes.
            string headerStart = "<th " + getHeaderAttributes() + ">"; 
            string headerEnd = "</th>";
            string clStart = "<td>";
            string clEnd = "</td>";

            string htmlString = string.Empty;

            htmlString += tableStart;
            htmlString += rowStart;

            int count = 0;
            IDataGroup dg = null;
            // Only a null DataGroup selects the placeholder header; an empty string still goes
            // through the lookup.
            if (this.DataGroup != null)
            {
                dgReturn = service.GetDataGroup(this.DataGroup);
                if (dgReturn.Sucess)
                {
                    dg = dgReturn.Object;
                }
                else
                {
                    // A name that is not a data group is tried as a data view group; if that also
                    // fails, the exception carried by the second result is thrown and no markup is
                    // returned.
                    dgReturn = service.GetDataViewGroup(this.DataGroup);
                    if (dgReturn.Sucess)
                    {
                        dg = dgReturn.Object;
                    }
                    else
                        throw dgReturn.Exception;
                }
                foreach (CGridCollumn gridColumn in this.GridColumns)
                {
                    // The language service is fetched on each pass; GetString maps the column's
                    // StringID to the header text that is shown.
                    ILanguageService languageService = (ILanguageService)oXPortalServices.Services.GetService(typeof(ILanguageService));
                    string headerText = languageService.GetString(gridColumn.StringID);
                    // Each th's text is wrapped in a span so the header font style can be applied, since
                    // getHeaderAttributes emits no font information.
                    htmlString = htmlString + headerStart + "<span " + getFontStyle(this.HeaderStyle) + ">" + headerText + "</span>" + headerEnd;
                    count++;
                }
            }
            else
            {
                // Without a data group, four placeholder headers are written, labelled column 0
                // through column 3.
                for(int i = 0; i<=3; i++)
                {
                    htmlString = htmlString + headerStart + "column " + i + headerEnd;
                    count++;
                }
                
            }
 
            

            htmlString += rowEnd;
            
            //the second loop is where you want to insert the rows of mock data

            for (int j = 0; j < 2; j++)
            {
                // Two mock rows are produced, for j = 0 and j = 1; they hold only empty cells or
                // index numbers, never values from the data group.
                htmlString += rowStart;

                if (this.DataGroup != null)
                {
                    // Keeps the plain cell tag while the alternate one is in use so it can be put
                    // back after the row. Trace: j = 0 is even and uses plain <td> cells; j = 1 is
                    // odd, swaps in the alternate-row tag, writes its cells, then restores <td>.
                    string tdBkup = "";

                    //Output alternate row stuff;

                    if (j % 2 == 1)
                    {
                        tdBkup = clStart;
                        clStart = "<td " + getAlternateRowAttributes() + " >";
                    }

                    //Output normal row stuff
                    foreach (CGridCollumn gridColumn in GridColumns)
                    {
                        // Each cell holds only a non-breaking space, one cell per grid column.
                        htmlString = htmlString + clStart + "&nbsp;" + clEnd;                        
                    }
                    // Restoring matters because clStart is shared by all iterations; without it,
                    // every row after the first odd one would keep the alternate styling.
                    if (!String.IsNullOrEmpty(tdBkup))
                        clStart = tdBkup;
                    
                }
                else
                {
                    // Placeholder rows write three cells holding the numbers 0, 1 and 2.
                    for (int i = 0; i <= 2; i++)
                    {
                        htmlString = htmlString + clStart + i + clEnd;                    
                    }
                }

                htmlString += rowEnd;


            }
        
            htmlString += tableEnd;

            // The outer div carries the control's own look and placement; StylePosition is used as
            // a format string and given "absolute" here.
            string divStyle = "";
            divStyle += StyleBackgroungColor; 
            divStyle += StyleBorder;
            divStyle += StyleFont;
            divStyle += StyleForeColor; 
            divStyle += StyleHeight;
            divStyle += StyleLeft;
            divStyle += StyleTop;
            divStyle += StyleWidth;
            divStyle += String.Format(StylePosition, "absolute"); 

            // style is applied as a format string that wraps the collected declarations for use
            // inside the div tag.
            divStyle = String.Format(style, divStyle);

            // contenteditable="false" keeps the preview from being edited in place on the design
            // surface.
            htmlString = "<div id=" + this.UMID + " "
                + divStyle + " contenteditable=\"false\">" 
                + htmlString + "</div>";

       return htmlString;

        }

        /// <summary>
        /// Width and height are written quoted, so an empty Unit produces "width=\"\" height=\"\"".
        /// </summary>
        private string getHeaderAttributes()
        {


            System.Web.UI.WebControls.WebColorConverter colorConvert = new System.Web.UI.WebControls.WebColorConverter();

            // Width and Height are written in Unit's string form, for example 50px, and valign
            // uses the enum name, so an unset alignment is written as NotSet.
            string attributes = "scope=\"col\" width=\""
                +HeaderStyle.Width
                +"\" height=\""
                +HeaderStyle.Height
                +"\" bgcolor=\""
                +colorConvert.ConvertToString(HeaderStyle.BackColor)
                + "\" bordercolor=\""
                +colorConvert.ConvertToString(HeaderStyle.BorderColor)
                + "\" valign=\""
                + HeaderStyle.VerticalAlign.ToString() + "\" ";

            // nowrap is added only when Wrap is false; the trailing space on each piece lets the
            // caller close the tag directly after it.
            if(!HeaderStyle.Wrap) 
                attributes +=  "nowrap=\"nowrap\" ";

            return attributes;
                
        }
        /// <summary>
        /// Returns a complete style attribute built from the font of the given style, including its
        /// closing quote and a trailing space; used on the span inside each header cell.
        /// </summary>
        private string getFontStyle(TableItemStyle itemStyle)
        {       
            string style = "style=\" font-family: " 
                + itemStyle.Font.Name 
                + "; font-size: " + itemStyle.Font.Size+";";

            if (itemStyle.Font.Italic) style += "font-style: italic;";

            // Underline and strikeout share one text-decoration declaration; with both set, it
            // reads "text-decoration: underline line-through ;".
            if (itemStyle.Font.Underline || itemStyle.Font.Strikeout)
            {
                style += "text-decoration: ";
                if(itemStyle.Font.Underline) style += "underline ";
                if(itemStyle.Font.Strikeout) style += "line-through ";
                style += ";"; 
            }

            if (itemStyle.Font.Bold) style += "font-weight: bold;";

            style += "\" ";

            return style;
        }
        /// <summary>
        /// Builds the same attributes as getHeaderAttributes, without scope, taken from
        /// AlternatingRowStyle; they are applied to every cell of the odd body row.
        /// </summary>
        private string getAlternateRowAttributes()
        {
            System.Web.UI.WebControls.WebColorConverter colorConvert = new System.Web.UI.WebControls.WebColorConverter();

            string attributes = "width=\""
                + AlternatingRowStyle.Width
                + "\" height=\""
                + AlternatingRowStyle.Height
                + "\" bgcolor=\""
                + colorConvert.ConvertToString(AlternatingRowStyle.BackColor)
                + "\" bordercolor=\""
                + colorConvert.ConvertToString(AlternatingRowStyle.BorderColor)
                + "\" valign=\""
                + AlternatingRowStyle.VerticalAlign.ToString() + "\" ";

            if (!AlternatingRowStyle.Wrap)
                attributes += "nowrap=\"nowrap\" ";

            return attributes;
        }
        #endregion

    }

    /// <summary>
    /// Maps the model type name PortalGridView to a factory for its HTML preview control.
    /// </summary>
    public class HTMLGridViewBuilder : HTMLControlBuilder
    {
        protected override string ModelType
        {
            get
            {
                return "PortalGridView";
            }
        }

        /// <summary>
        /// Only the first value is used. A null or empty array throws InvalidOperationException,
        /// and a first value that is null or not a PortalGridView throws InvalidCastException.
        /// </summary>
        protected override HTMLControl Build(object[] constructorValues)
        {
            if (constructorValues != null && constructorValues.Length > 0)
            {
                PortalGridView gridview = constructorValues[0] as PortalGridView;
                if (gridview != null)
                {
                    return new HTMLGridView(gridview);
                }
                else
                    throw new InvalidCastException();
            }
            else
                throw new InvalidOperationException();
        }
    }
}
