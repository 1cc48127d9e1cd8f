/*
 * Renders a CCheckBox model as a checkbox input followed by a span that shows the text in the fore
 * color, all inside an absolutely positioned div. The input style fills the div, using z-index 1
 * and inherited height and width. getDivStyle supplies the size, left, top and font, and each
 * style string is passed through the base `style` format. DataColumn and Checked write to the
 * model and then call OnRefresh, so the designer output follows each change.
 */
using PortalBuilder.Model;
using System.Web.UI.WebControls;

namespace PageDesigner
{
    public class HTMLCheckBox : HTMLDataBindControl, ICheckBox
    {
        public HTMLCheckBox(CCheckBox checkBox)
            :base(checkBox)
        { }

        public override string GetHTMLString()
        {
            // WebColorConverter turns the ForeColor value into a CSS colour string, either a
            // colour name or a #RRGGBB value, for the label span.
            WebColorConverter wColor = new WebColorConverter();
            string s = string.Empty;
            string inputTagStart = @"<input ";
            string inputEnd = @"/>";

            string boxType = "type=\"checkbox\" ";
            string boxName = "name=\"" + ModelName + "\" ";
            string boxId = "id=\"" + UMID + "\" ";
            string boxValue = "value=\"" + System.Net.WebUtility.HtmlEncode(Text) + "\" ";
            string tempStyle = "";

            tempStyle += "z-index: 1; height:inherit; width:inherit;";
            tempStyle = tempStyle + StyleBorder.ToString()
                                  + StyleFont.ToString()
                                  + StyleBackgroungColor.ToString()
                                  + StyleForeColor.ToString()
                                  + string.Format(StylePosition, "inherit");

            tempStyle = string.Format(style, tempStyle);

            string divStyle = getDivStyle();

            boxType = inputTagStart + boxName + boxType + boxValue + tempStyle;
            // The label span sits outside the input tag, so its colour must be set on the span
            // itself rather than through the input style.
            s = boxType + inputEnd 
                + "<span style=\"color: "+ wColor.ConvertToString(ForeColor) +"; \">"+ Text +"</span>";

            s = "<div id=" + UMID + " " +
                        divStyle +
                        " contenteditable=\"false\">" +
                        s +
                        "</div>";
            return s;
        }

        private string getDivStyle()
        {
            string temp = "";

            temp = temp + StyleHeight.ToString()
                        + StyleWidth.ToString()
                        + StyleLeft.ToString()
                        + StyleFont.ToString()
                        + StyleTop.ToString()
                        + string.Format(StylePosition, "absolute");

            temp = string.Format(style, temp);

            return temp;
        }

        private CCheckBox CheckBox
        {
            get { return m_Control as CCheckBox; }
        }

        [System.ComponentModel.Editor(
"PortalBuilder.Editors.BoolDataGridColumnPropertyNameEditor, obleRix.Editors",
typeof(System.Drawing.Design.UITypeEditor))]
        public override string DataColumn
        {
            get { return base.DataColumn; }
            // The override adds a different type editor and calls OnRefresh after the base setter
            // stores the value.
            set { base.DataColumn = value; OnRefresh(); }
        }

        public bool Checked
        {
            get { return CheckBox.Checked; }
            set { CheckBox.Checked = value; OnRefresh(); }
        }
    }
}
