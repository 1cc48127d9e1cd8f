/*
 * Renders a line model as a horizontal rule in designer HTML. The hr element gets border, font,
 * colors and an inherited position, inherits its height and width, and sits inside an absolutely
 * positioned div that carries the height, width, left, top and font. Both style strings go through
 * the inherited style format template.
 */
using System.Web.UI.WebControls;
using PortalBuilder.Model;


namespace PageDesigner
{
    public class HTMLLine :
        HTMLControl
    {
        public HTMLLine(CLine line):
            base(line)
        {}

        override public string GetHTMLString()
        {
            WebColorConverter wc = new WebColorConverter();
            string htmlText = string.Empty;

            string sTag = "<hr ";
            string eTag = "</hr>";



            string hname = "name=\"" + ModelName + "\" ";
            string hID = "id=\"" + UMID + "\" ";

            string style = "";
            style += "z-index: 1; height:inherit; width:inherit;";
            style += StyleBorder +
                        StyleFont +
                        StyleBackgroungColor +
                        StyleForeColor +
                        string.Format(StylePosition, "inherit");

            // Turns the bare declarations into the attribute text by formatting them into
            // this.style.
            style = string.Format(this.style, style);

            htmlText = sTag + hname + style + ">" + eTag;
            string divStyle = getDivStyle();
            htmlText = "<div id=" + UMID + " " + divStyle + " contenteditable=\"false\">" + htmlText + "</div>";
            return htmlText;
        }

        /// <summary>
        /// Builds the outer wrapper's style. The geometry lives here rather than on the hr, which
        /// inherits its height and width.
        /// </summary>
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

        
        private CLine Line
        {
            get { return this.m_Control as CLine; }
        }
    }
}
