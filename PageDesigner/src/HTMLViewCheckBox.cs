/*
 * Renders a design-time preview of a check box model as a disabled checkbox input followed by its
 * text. HTMLViewCheckBox wraps the IViewCheckBox held by its base class and forwards Checked to it
 * without calling OnRefresh. GetHTMLString nests the input and a coloured span in an absolutely
 * positioned div keyed by UMID. HTMLViewCheckBoxBuilder registers under the CViewCheckBox type
 * name but accepts any IViewCheckBox as the first constructor value.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PortalBuilder.Model;
using PortalBuilder.Base;
using PortalBuilder.PortalServices;

namespace PageDesigner
{
    public class HTMLViewCheckBox
        : HTMLViewControl, IViewCheckBox
    {

        #region construtor
        public HTMLViewCheckBox(IViewCheckBox viewCheckBox)
            : base(viewCheckBox)
        {

        }
        #endregion

        #region Properties

        public IViewCheckBox ViewCheckBox
        {

            get { return m_Control as IViewCheckBox; }
        }
        #endregion


        #region HTMLControl Functions
        public override string GetHTMLString()
        {

            System.Web.UI.WebControls.WebColorConverter colorConvert = new System.Web.UI.WebControls.WebColorConverter();
            
            string htmlString = string.Empty;

            // The input is disabled so the preview cannot be toggled on the design surface.
            string txtBoxStart = "<input disabled ";
            string txtBoxEnd = "/>";
            string type = "type=\"checkbox\" ";
            string name = "name=\"" + this.ModelName + "\" ";
            string id = "id=\"" + this.UMID + "\" ";
            // Text is HTML-encoded for the value attribute, so a quote inside it cannot end the
            // attribute early.
            string value = "value=\"" + System.Net.WebUtility.HtmlEncode(Text) + "\" ";
            
            string txtBoxStyle = "";
            txtBoxStyle += "z-index: 1; height:inherit; width:inherit;";
            txtBoxStyle += StyleBorder;
            txtBoxStyle += StyleFont;
            txtBoxStyle += StyleBackgroungColor;
            txtBoxStyle += StyleForeColor;
            txtBoxStyle += String.Format(StylePosition, "inherit");
            txtBoxStyle = String.Format(style, txtBoxStyle);

            string divStyle = getDivStyle();

            txtBoxStart = txtBoxStart + name + type + value + txtBoxStyle ;
            // The span colours the label with ForeColor, converted to a web colour string.
            htmlString = txtBoxStart + txtBoxEnd + "<span style=\"color: " + colorConvert.ConvertToString(this.ForeColor) + "; \">" +  Text + "</span>"; ;

            htmlString = "<div id=" + this.UMID + " "
                + divStyle + " contenteditable=\"false\">" 
                + htmlString + "</div>";

            return htmlString;

        }

        /// <summary>
        /// The div gets only size, placement and font, so border and colours apply to the input
        /// alone.
        /// </summary>
        private string getDivStyle()
        {

            string divStyle = "";

            divStyle += StyleHeight;
            divStyle += StyleWidth;
            divStyle += StyleLeft;
            divStyle += StyleFont;
            divStyle += StyleTop;
            divStyle += String.Format(StylePosition, "absolute");

            divStyle = String.Format(style, divStyle);

            return divStyle;
        }
        #endregion

        #region IViewCheckBox
        public bool Checked
        {
            get { return ViewCheckBox.Checked; }
            set { ViewCheckBox.Checked = value; }
        }
        #endregion
    }

    public class HTMLViewCheckBoxBuilder : HTMLControlBuilder
    {
        protected override string ModelType
        {
            get
            {
                return typeof(CViewCheckBox).Name;
            }
        }

        /// <summary>
        /// Only the first value is used. A null or empty array throws InvalidOperationException,
        /// and a first value that is null or does not implement IViewCheckBox throws
        /// InvalidCastException.
        /// </summary>
        protected override HTMLControl Build(object[] constructorValues)
        {
            if (constructorValues != null && constructorValues.Length > 0)
            {
                IViewCheckBox viewCheckBox = constructorValues[0] as IViewCheckBox;
                if (viewCheckBox != null)
                {
                    return new HTMLViewCheckBox(viewCheckBox);
                }
                else
                    throw new InvalidCastException();
            }
            else
                throw new InvalidOperationException();
        }
    }
}
