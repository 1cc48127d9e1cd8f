/*
 * Renders a data-bound edit field as designer HTML in the form of a text input. An absolutely
 * positioned outer div takes the control's size, place and font, and the input inside fills it at
 * 100% with its border, font and colors. Both style strings are wrapped through the inherited
 * style format string, and model access goes through the base data-binding wrapper.
 */
using PortalBuilder.Model;
using System.ComponentModel;
using System.Drawing.Design;

namespace PageDesigner
{
    public class HTMLEditField : HTMLDataBindControl
                                ,IEditField
    {
        public HTMLEditField(CEditField editField)
            : base(editField)
        { }

        override public string GetHTMLString()
        {
            string htmlText = string.Empty;
            string starttag = "<input ";
            string endtag = "/>";
            string type = "type=\"text\" ";
            string hname = "name=\"" + ModelName + "\" ";
            string hID = "id=\"" + UMID + "\" ";
            // Text is HTML-encoded before it is inserted.
            string hValue = "value=\"" + System.Net.WebUtility.HtmlEncode(Text) + "\" ";
            string style = "";
            style += "width: 100%;height: 100%;;z-index: 1;";
            style += StyleBorder +
                StyleFont +
                StyleBackgroungColor +
                StyleForeColor +
                string.Format(StylePosition, "inherit");
            // this.style serves as a format template whose {0} receives the declarations assembled
            // above.
            style = string.Format(this.style, style);
            htmlText = starttag + hname + type + hValue + style + " " ;
            htmlText = htmlText + endtag;

            string divStyle = getDivStyle();
            // contenteditable set to false keeps the wrapper and its input from being edited as
            // text on the design surface.
            htmlText = "<div id="+UMID+" "+divStyle+" contenteditable=\"false\">" + htmlText + "</div>";

            return htmlText;
        }

        private string getDivStyle()
        {
            string style = string.Empty;
            style += StyleHeight +
                StyleWidth +
                StyleLeft +
                StyleTop +
                StyleFont +
                string.Format(StylePosition, "absolute");

            style = string.Format(this.style, style);
            return style;
        }
        #region IEditField Members

        private CEditField EditField
        {
            get { return this.m_Control as CEditField; }
        }

        /// <summary>
        /// Overridden only to use a different editor for choosing the column; get and set defer to
        /// the base.
        /// </summary>
        [Editor("PortalBuilder.Editors.TextualDataGridColumnPropertyNameEditor, obleRix.Editors", typeof(UITypeEditor))]
        override public string DataColumn
        {
            get
            {
                return base.DataColumn;
            
            }
            set
            {
                base.DataColumn = value;
            }
        }
        #endregion
    }

}
