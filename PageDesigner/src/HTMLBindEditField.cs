/*
 * Renders a bound edit-field model as designer HTML, a text input nested in an absolutely
 * positioned div, and exposes the model's binding settings as designer properties. GetHTMLString
 * builds the input's style from the base class style pieces, fills the shared style format string,
 * and wraps the result in a div whose style comes from getDivStyle. The binding properties read
 * and write the model through the BindEditFiled view of m_Control, and every binding setter calls
 * OnRefresh after storing the value.
 */
using PortalBuilder.Model;
using System.Drawing.Design;
using System.ComponentModel;
using System.Web.UI.WebControls;

namespace PageDesigner
{
    public class HTMLBindEditField : HTMLDataBindControl, IBindEditFiled
    {
        public HTMLBindEditField(CBindEditFiled editField) :base(editField)
        {
        }

        IBindEditFiled BindEditFiled
        {
            get
            {
                // `as` yields null when m_Control doesn't implement IBindEditFiled, and the
                // binding properties below would then throw NullReferenceException on access.
                return m_Control as IBindEditFiled;
            }
        }

        public override string GetHTMLString()
        {
            string textbox = string.Empty;
            string textBoxBegin = "<input ";
            string textBoxEnd = "/>";
            string type = "type=\"text\" ";
            string name = "name=\"" + ModelName + "\" ";
            string id = "id=\"" + UMID + "\" ";
            // Text is attribute-encoded before it is placed into the value attribute.
            string value = "value=\"" + System.Web.HttpUtility.HtmlAttributeEncode(this.Text) + "\" ";
            string textStyle = "";
            textStyle = textStyle + "width: 100%;height: 100%;;z-index: 1;";

               

            // The input fills its wrapper (100% width and height) and takes the border, font and
            // colour pieces. StylePosition is used as a format string whose placeholder gets
            // "inherit" here, while the wrapper div gets "absolute".
            textStyle = textStyle + this.StyleBorder +
                                    this.StyleFont +
                                    this.StyleBackgroungColor +
                                    this.StyleForeColor +
                                    string.Format(this.StylePosition, "inherit");

            // style is a format string from the base class; its placeholder receives the joined
            // declarations, giving the input's style attribute.
            textStyle = string.Format(style, textStyle);

            textBoxBegin = textBoxBegin + name + type + value + textStyle + " ";

            textbox = textBoxBegin + textBoxEnd;

            string divStyle = getDivStyle();

            // The div carries UMID as its id, and it also carries the absolute position, size and
            // offsets, so placement sits on the div rather than on the input;
            // contenteditable="false" marks the wrapper as not editable in the HTML.
            textbox = "<div id=" + UMID + " " + divStyle +" contenteditable=\"false\">" + textbox + "</div>";

            return textbox;

        }

        string getDivStyle()
        {
            string divStyle = "";
            // Only size, offsets, font and position go on the div; border and colours stay on the
            // inner input.
            divStyle = divStyle + StyleHeight +
                                StyleWidth +
                                this.StyleLeft +
                                this.StyleTop +
                                this.StyleFont +
                                string.Format(this.StylePosition, "absolute");

            divStyle = string.Format(style, divStyle);

            return divStyle;
        
        }

        CEditField EditField
        {
            get
            {
                return m_Control as CEditField;
            }
        }

        /// <summary>
        /// Overridden only to attach the editor and the Binding category; reads and writes pass
        /// straight to the base.
        /// </summary>
        [Editor("PortalBuilder.Editors.TextualDataGridColumnPropertyNameEditor, obleRix.Editors", typeof(UITypeEditor))]
        [Category("Binding")]
        public override string DataColumn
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
        #region IBindEditFiled Members

        [Category("Binding")]
        public bool IsBind
        {
            get
            {
                return BindEditFiled.IsBind;
            }
            set
            {
                BindEditFiled.IsBind = value;
                OnRefresh();
            }
        }
        [Editor("PortalBuilder.Editors.DataGridColumnPropertyNameEditor, obleRix.Editors", typeof(UITypeEditor))]
        [Category("Binding")]
        public string SourceDataGroup
        {
            get
            {
                return BindEditFiled.SourceDataGroup;
            }
            set
            {
                BindEditFiled.SourceDataGroup = value;
                OnRefresh();
            }
        }

        [Category("Binding")]
        [Editor("PortalBuilder.Editors.DataGridColumnPropertyNameEditor, obleRix.Editors", typeof(UITypeEditor))]
        public string SourceValueColumn
        {
            get
            {
                return BindEditFiled.SourceValueColumn;
            }
            set
            {
                BindEditFiled.SourceValueColumn = value;
                OnRefresh();
            }
        }

        [Editor("PortalBuilder.Editors.DataGridColumnPropertyNameEditor, obleRix.Editors", typeof(UITypeEditor))]
        [Category("Binding")]
        public string SourceTextColumn
        {
            get
            {
                return BindEditFiled.SourceTextColumn;
            }
            set
            {
                BindEditFiled.SourceTextColumn = value;
                OnRefresh();
            }
        }
        #endregion
    }
}
