/*
 * Renders a view-text control as a textarea holding the HTML-encoded Text. The textarea sits
 * inside an absolutely positioned div that holds the size, position and font, and it fills that
 * div at 100% with border, font, colors and an inherited position. GetHTMLStringOld instead builds
 * a single empty textarea that carries every style itself, with no wrapper div. TextValue forwards
 * to the model and refreshes after a write.
 */
using PortalBuilder.Model;

namespace PageDesigner
{
    public class HTMLViewText
        : HTMLViewControl, IViewText
    {

        public HTMLViewText(IViewText viewText)
            : base(viewText)
        {}

        override public string GetHTMLString()
        {
            string htmlText = string.Empty;
            string starttag = "<textarea ";
            string endtag = "</textarea>";
            string hname = "name=\"" + ModelName + "\" ";
            string hID = "id=\"" + UMID + "\" ";
            string hValue = "value=\"" + Text + "\" ";
            string style = string.Empty;
            style += "width: 100%;height: 100%;z-index: 1;";
               
            style +=  StyleBorder +
                        StyleFont +
                        StyleBackgroungColor +
                        StyleForeColor +
                        string.Format(StylePosition, "inherit");

            style = string.Format(this.style, style);
            // Text goes between the textarea tags, HTML-encoded, because a textarea takes its
            // content from its body rather than from a value attribute.
            htmlText = starttag + hname + style + ">" + System.Net.WebUtility.HtmlEncode(Text) + endtag;

            string divStyle = getDivStyle();
            htmlText = "<div id=" + UMID + " " + divStyle + " contenteditable=\"false\">" + htmlText + "</div>";

            return htmlText;
       }

        private string getDivStyle()
        {
            string style = string.Empty;
            style += StyleHeight +
                StyleWidth +
                StyleLeft +
                StyleFont +
                StyleTop +
                string.Format(StylePosition, "absolute");

            style = string.Format(this.style, style);
            return style;
        }

        public string GetHTMLStringOld()
        {
            string htmlText = string.Empty;
   
            string starttag = "<textarea ";
            string endtag = "</textarea>";
            string hidden = "";

            string hname = "name=\"" + ModelName + "\" ";
            string hID = "id=\"" + UMID + "\" ";
            string hValue = "value=\"" + System.Net.WebUtility.HtmlEncode(Text) + "\" ";
            string style = "";
            // Position is absolute here because no wrapper div carries the geometry.
            style += "width: 100%;height: 100%;;z-index: 1;";
            style +=  StyleBorder +
                StyleFont +
                StyleBackgroungColor +
                StyleForeColor +
                StyleHeight +
                StyleWidth +
                StyleLeft +
                StyleTop +
                StyleFont +
                string.Format(StylePosition, "absolute");

            style = string.Format(this.style, style);
            // Here the id, the value attribute and contenteditable sit on the textarea itself.
            htmlText = starttag + hID + hname + hidden + hValue + style + " contenteditable=\"false\"";
            htmlText = htmlText + ">" + endtag;
            return htmlText;
        }

        #region IViewText Members
        private IViewText ViewText
        {
            // An as-cast: this is null when m_Control is not an IViewText, so TextValue then
            // throws NullReferenceException.
            get { return this.m_Control as IViewText; }
        }

        public string TextValue
        {
            get
            {
                return ViewText.TextValue;
            }
            set
            {
                ViewText.TextValue = value;
                OnRefresh();
            }
        }

        #endregion
    }
}
