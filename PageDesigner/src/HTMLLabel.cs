/*
 * Wraps CLabel models for the page designer: HTMLLabelBuilder creates the HTMLLabel, and
 * GetHTMLString builds its markup from the inherited style fragments.
 */
using System;
using PortalBuilder.Model;

namespace PageDesigner
{
    /// <summary>
    /// Renders a label model as a label element with its text inside a positioned div.
    /// </summary>
    public class HTMLLabel : HTMLControl, ILabel
    {
        public HTMLLabel(CLabel label)
            : base(label)
        {
        }

        override public string GetHTMLString()
        {
            // The inner label inherits the div's size and position and carries border, font and
            // colours; the font is written on both elements.
            string labelStyle = string.Format(this.style, "z-index: 1; height:inherit; width:inherit;" +
                StyleBorder + StyleFont + StyleBackgroungColor + StyleForeColor + string.Format(StylePosition, "inherit"));
            string divStyle = string.Format(this.style, StyleHeight + StyleWidth + StyleLeft + StyleTop + StyleFont +
                string.Format(StylePosition, "absolute"));
            // Text comes from the language service when STR_ID is set, otherwise from the model.
            return "<div id=" + UMID + " " + divStyle + " contenteditable=\"false\"><label name=\"" + ModelName + "\" " +
                labelStyle + ">" + Text + "</label></div>";
        }
    }

    public class HTMLLabelBuilder : HTMLControlBuilder
    {
        protected override string ModelType
        {
            get { return "CLabel"; }
        }

        /// <summary>
        /// Throws InvalidOperationException with no values and InvalidCastException when the first
        /// value is not a CLabel.
        /// </summary>
        protected override HTMLControl Build(object[] constructorValues)
        {
            if (constructorValues == null || constructorValues.Length <= 0)
                throw new InvalidOperationException();
            CLabel ctrl = constructorValues[0] as CLabel;
            if (ctrl == null)
                throw new InvalidCastException();
            return new HTMLLabel(ctrl);
        }
    }
}
