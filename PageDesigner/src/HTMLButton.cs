/*
 * Renders a CButton model as designer HTML and exposes its process settings, which are written
 * straight through to the wrapped model. GetHTMLString builds two style strings, each passed
 * through the base `style` format. The inner submit input fills its parent at 100% width and
 * height with position inherit. getDivStyle gives the outer div its height, width, left, top and
 * font with position absolute. The Process and Transition setters call OnRefresh after changing
 * the model; the Node setter does not.
 */
using PortalBuilder.Model;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;

namespace PageDesigner
{
    public class HTMLButton : HTMLControl,IButton
    {
        public HTMLButton(CButton button)
            : base(button)
        { }

        public override string GetHTMLString()
        {
            string s = string.Empty;
            string inputTagStart = @"<input ";
            string inputEnd = @"/>";

            string buttonType = "type=\"submit\" ";
            string buttonName = "name=\"" + ModelName + "\" ";
            string buttonId = "id=\"" + UMID + "\" ";
            // The button text is HTML-encoded so that quotes or angle brackets in it cannot end
            // the value attribute early.
            string buttonValue = "value=\"" + System.Net.WebUtility.HtmlEncode(Text) + "\" ";
            string divStyle;

            //Html Control style
            string tempStyle = "";
            // The input only fills its wrapper, so the size and placement on the page come
            // entirely from the div style.
            tempStyle = tempStyle + "width: 100%;height: 100%;z-index: 1; ";
            tempStyle = tempStyle + StyleBorder.ToString()
                                  + StyleFont.ToString()
                                  + StyleBackgroungColor.ToString()
                                  + StyleForeColor.ToString()
                                  + string.Format(StylePosition, "inherit");

            //Control Parent style
            divStyle = getDivStyle();

            //Style
            tempStyle = string.Format(style, tempStyle);

            // All
            buttonType = inputTagStart + buttonName + buttonType + buttonValue + tempStyle + "contenteditable=\"true\"";
            s = buttonType + inputEnd;

            // The wrapper div has contenteditable false while the input inside it is marked
            // contenteditable true.
            s = "<div id=" + UMID +" "+
                        divStyle + 
                        " contenteditable=\"false\">" + 
                        buttonType + inputEnd + 
                        "</div>";
            return s;
        }

        private string getDivStyle()
        {
            string temp = "";
            temp = temp.ToString()
                   + StyleHeight.ToString()
                   + StyleWidth.ToString()
                   + StyleLeft.ToString()
                   + StyleTop.ToString()
                   + StyleFont.ToString()
                   + string.Format(StylePosition, "absolute");
            temp = string.Format(style, temp);

            return temp;
        }

        private CButton Button
        {
            // The `as` cast yields null if the wrapped model is not a CButton, and every property
            // below would then throw a NullReferenceException.
            get { return m_Control as CButton; }
        }

        [Editor(
"PortalBuilder.Editors.ProcessEditor, obleRix.Editors",
typeof(UITypeEditor))]
        [Category("Process")]
        public string Process
        {
            get { return Button.Process; }
            set 
            { 
                Button.Process = value;
                // OnRefresh runs after the model is updated, so anything it reads already sees the
                // new value.
                OnRefresh();
            }
        }

        [Editor(
"PortalBuilder.Editors.ProcessEditor, obleRix.Editors",
typeof(UITypeEditor))]
        [Category("Process")]
        public string Transition
        {
            get { return Button.Transition; }
            set 
            {
                Button.Transition = value;
                OnRefresh();
            }
        }

        public void StartTransition()
        {
            Button.StartTransition();
        }
        [Category("Process")]
        [Editor(
"PortalBuilder.Editors.ProcessEditor, obleRix.Editors",
typeof(UITypeEditor))]
        public string Node
        {
            get { return Button.Node; }
            // Unlike Process and Transition, setting Node does not call OnRefresh.
            set { Button.Node = value; }
        }
    }
}
