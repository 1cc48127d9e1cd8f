/*
 * Renders a confirm-type submit button as designer HTML and exposes its model's confirmation and
 * workflow settings for editing. Every property reads and writes the wrapped CButtonConfrim
 * directly, so this control keeps no state of its own. GetHTMLString reads the inherited style
 * fragments on each call, so edits appear on the next render.
 */
namespace PageDesigner
{
    using System;
    using System.Windows.Forms;
    using PortalBuilder.Model;

    public class HTMLButtonConfirm : HTMLControl, IButtonConfirm, IActionControl, IPortalControl, IBaseModel, ICloneable
    {
        public HTMLButtonConfirm(CButtonConfrim btn) : base(btn)
        {
        }

        ~HTMLButtonConfirm()
        {
        }

        /// <summary>
        /// Wraps a submit input in a div. The div carries position, size and font, and the input
        /// fills it at 100%, so moving the control changes only the div. The input is editable,
        /// while the div is not.
        /// </summary>
        public override string GetHTMLString()
        {
            string returnHTML = string.Empty;
            string tagPrefix = "<input ";
            string tagSuffix = "/>";
            string type = "type=\"submit\" ";
            string name = "name=\"" + this.ModelName + "\" ";
            string id = "id=\"" + base.UMID + "\" ";
            string val = "value=\"" + System.Net.WebUtility.HtmlEncode(base.Text) + "\" ";
            string Style = "";
            Style = Style + "width: 100%;height: 100%;z-index: 1; ";
            // StylePosition is a format taking the position keyword; "inherit" makes the input
            // follow its div.
            Style = Style + base.StyleBorder +
                    base.StyleFont +
                    base.StyleBackgroungColor +
                    base.StyleForeColor +
                    string.Format(base.StylePosition, "inherit");
            string divStyle = this.getDivStyle();
            // this.style wraps the collected declarations so they can be added to the tag.
            Style = string.Format(this.style, Style);
            tagPrefix = tagPrefix + name + type + val + Style + "contenteditable=\"true\"";
            returnHTML = tagPrefix + tagSuffix;
            return ("<div id=" + base.UMID + ' ' + divStyle + " contenteditable=\"false\">" + tagPrefix + tagSuffix + "</div>");
        }

        /// <summary>
        /// Builds the outer div's style from height, width, left, top and font, with position
        /// "absolute".
        /// </summary>
        private string getDivStyle()
        {
            string Style = "";
            Style = Style + this.StyleHeight + this.StyleWidth + this.StyleLeft + this.StyleTop + this.StyleFont +
                    string.Format(this.StylePosition, "absolute");
            Style = string.Format(this.style, Style);
            return Style;
        }

        /// <summary>
        /// Uses as, so a model of another type gives null and every property below would throw.
        /// </summary>
        private PortalBuilder.Model.CButtonConfrim Button
        {
            get { return this.m_Control as PortalBuilder.Model.CButtonConfrim; }
        }

        public string ConfirmMsg
        {
            get { return this.Button.ConfirmMsg; }
            set { this.Button.ConfirmMsg = value; }
        }

        [System.ComponentModel.Editor("PortalBuilder.Editors.StringIDPropertyEditor, obleRix.LanguageEditor",
            typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.TypeConverter("PortalBuilder.Editors.StringIDTypeConverter, obleRix.LanguageEditor")]
        public string STR_ID_Confrim
        {
            get { return this.Button.STR_ID_Confrim; }
            set { this.Button.STR_ID_Confrim = value; }
        }

        [System.ComponentModel.Editor("PortalBuilder.Editors.ProcessEditor, obleRix.Editors",
            typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Process")]
        public string Process
        {
            get { return this.Button.Process; }
            // Setting Process or Transition calls OnRefresh, but Node and the message fields
            // change the model without it.
            set
            {
                this.Button.Process = value;
                this.OnRefresh();
            }
        }

        [System.ComponentModel.Editor("PortalBuilder.Editors.ProcessEditor, obleRix.Editors",
            typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Process")]
        public string Node
        {
            get { return this.Button.Node; }
            set { this.Button.Node = value; }
        }

        [System.ComponentModel.Editor("PortalBuilder.Editors.ProcessEditor, obleRix.Editors",
            typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Process")]
        public string Transition
        {
            get { return this.Button.Transition; }
            set
            {
                this.Button.Transition = value;
                this.OnRefresh();
            }
        }

        /// <summary>
        /// Delegates to the model with no checks of its own.
        /// </summary>
        public void StartTransition()
        {
            this.Button.StartTransition();
        }
    }
}
