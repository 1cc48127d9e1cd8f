/*
 * Wraps CImage models for the page designer: HTMLImageBuilder creates the HTMLImage, whose
 * ImagePath setter edits the model and redraws, and whose GetHTMLString emits the designer markup.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using PortalBuilder.IDE;
using PortalBuilder.Model;

namespace PageDesigner
{
    /// <summary>
    /// Renders an image model as an img element of the portal's page images inside a positioned
    /// div. The image is a file name in the portal's Images\Pages folder, picked with
    /// ImagePathPropertyEditor.
    /// </summary>
    public class HTMLImage : HTMLControl, IImage
    {
        public HTMLImage(CImage image)
            : base(image)
        {
        }

        [Editor(typeof(ImagePathPropertyEditor), typeof(UITypeEditor))]
        public string ImagePath
        {
            get { return (m_Control as IImage).ImagePath; }
            set
            {
                (m_Control as IImage).ImagePath = value;
                OnRefresh();
            }
        }

        override public string GetHTMLString()
        {
            string source = "file://" + oXPortalManager.Manager.PortalDirectory + "Images\\Pages\\" + ImagePath;
            // The outer div takes size, position and border, and the img stretches to 100% of it.
            string divStyle = string.Format(this.style, StyleHeight + StyleWidth + StyleLeft + StyleTop + StyleBorder +
                string.Format(StylePosition, "absolute"));
            return "<div id=" + UMID + " " + divStyle + " contenteditable=\"false\"><img name=\"" + ModelName +
                "\" src=\"" + source + "\" style=\"width:100%;height:100%\"/></div>";
        }
    }

    public class HTMLImageBuilder : HTMLControlBuilder
    {
        protected override string ModelType
        {
            get { return "CImage"; }
        }

        /// <summary>
        /// Throws InvalidOperationException with no values and InvalidCastException when the first
        /// value is not a CImage.
        /// </summary>
        protected override HTMLControl Build(object[] constructorValues)
        {
            if (constructorValues == null || constructorValues.Length <= 0)
                throw new InvalidOperationException();
            CImage ctrl = constructorValues[0] as CImage;
            if (ctrl == null)
                throw new InvalidCastException();
            return new HTMLImage(ctrl);
        }
    }
}
