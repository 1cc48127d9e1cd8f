/*
 * Renders a design-time preview of a field model as a text input inside an absolutely positioned
 * div keyed by UMID. HTMLViewField wraps the IViewField held by its base class, and GetHTMLString
 * builds the input from ModelName, Text and the base style values. HTMLViewFieldBuilder registers
 * under the CViewField type name and creates the control from the first constructor value when
 * that value implements IViewField.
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
    public class HTMLViewField
        : HTMLViewControl, IViewField
    {

        #region construtor
        public HTMLViewField(IViewField viewField)
            : base(viewField)
        {

        }
        #endregion

        #region Properties

        private IViewField ViewField
        {

            get { return m_Control as IViewField; }
        }
        #endregion


        #region HTMLControl Functions
        public override string GetHTMLString()
        {

            string htmlString = string.Empty;

            string txtBoxStart = "<input ";
            string txtBoxEnd = "/>";
            string type = "type=\"text\" ";
            // Name and value are HTML-encoded so that quotes or angle brackets in them stay inside
            // their attributes.
            string name = "name=\"" + HttpUtility.HtmlEncode(this.ModelName) + "\" ";
            string id = "id=\"" + HttpUtility.HtmlEncode(this.UMID) + "\" ";
            string value = "value=\"" + HttpUtility.HtmlEncode(Text) + "\" ";
            string txtBoxStyle = "";
            // The input fills its div and sits above it at z-index 1; border, font and colours are
            // applied to the input.
            txtBoxStyle += "width: 100%;height: 100%;z-index: 1;";
            txtBoxStyle += StyleBorder;
            txtBoxStyle += StyleFont;
            txtBoxStyle += StyleBackgroungColor; 
            txtBoxStyle += StyleForeColor; 
            txtBoxStyle += String.Format(StylePosition, "inherit");
            txtBoxStyle = String.Format(style, txtBoxStyle);

            txtBoxStart = txtBoxStart + name + type + value + txtBoxStyle + " ";
            htmlString = txtBoxStart + txtBoxEnd;
            String divStyle = getDivStyle();

            htmlString = "<div id=" + this.UMID + " "
                + divStyle + " contenteditable=\"false\">" 
                + htmlString + "</div>";

            return htmlString;

        }

        /// <summary>
        /// The div supplies only size, placement and font, with absolute positioning.
        /// </summary>
        private string getDivStyle()
        {

            string divStyle = "";

            divStyle += StyleHeight;
            divStyle += StyleWidth;
            divStyle += StyleLeft;
            divStyle += StyleTop;
            divStyle += StyleFont;
            divStyle += String.Format(StylePosition, "absolute");

            divStyle = String.Format(style, divStyle);

            return divStyle;
        }

        #endregion

       
    }

    public class HTMLViewFieldBuilder : HTMLControlBuilder
    {
        protected override string ModelType
        {
            get
            {
                return typeof(CViewField).Name;
            }
        }

        /// <summary>
        /// Only the first value is used. A null or empty array throws InvalidOperationException,
        /// and a first value that is null or does not implement IViewField throws
        /// InvalidCastException.
        /// </summary>
        protected override HTMLControl Build(object[] constructorValues)
        {
            if (constructorValues != null && constructorValues.Length > 0)
            {
                IViewField viewField = constructorValues[0] as IViewField;
                if (viewField != null)
                {
                    return new HTMLViewField(viewField);
                }
                else
                    throw new InvalidCastException();
            }
            else
                throw new InvalidOperationException();
        }
    }
}
