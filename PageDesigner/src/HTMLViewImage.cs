/*
 * Renders a fixed placeholder box labelled Image Preview in place of an image model, rather than
 * the picture itself. HTMLViewImage wraps the IViewImage held by its base class and forwards Image
 * to it. It overrides the inherited data-source properties only to hide them from the property
 * grid. HTMLViewImageBuilder creates the control from the first constructor value when that value
 * implements IViewImage.
 */
using System;
using System.Web.UI;
using PortalBuilder.Model;
using PortalBuilder.Base;
using PortalBuilder.PortalServices;
using System.Web;

namespace PageDesigner
{
   public class HTMLViewImage : HTMLViewControl, IViewImage
    {
        #region construtor
        public HTMLViewImage(IViewImage viewImage)
            : base(viewImage)
        {

        }
        #endregion

        #region Properties

        public IViewImage ViewImage
        {

            get { return m_Control as IViewImage; }
        }
        #endregion


        #region HTMLControl Functions
        /// <summary>
        /// The outer div takes the control's colours, border, font, size and absolute position. The
        /// inner centred div draws a thin black border on grey, in the control's font, around the
        /// label.
        /// </summary>
        public override string GetHTMLString()
        {

            string htmlString = string.Empty;
            
            string divStyle = "";
            divStyle += StyleBackgroungColor;
            divStyle += StyleBorder;
            divStyle += StyleFont;
            divStyle += StyleForeColor;
            divStyle += StyleHeight;
            divStyle += StyleLeft;
            divStyle += StyleTop;
            divStyle +=StyleWidth;
            divStyle += String.Format(StylePosition, "absolute");

            divStyle = String.Format(style, divStyle);

            htmlString = "<div align=\"center\" id=" + this.UMID + " "
                + divStyle + "><div align=\"center\" style=\"border: #000000 thin solid;  background-color:#CCCCCC;"+StyleFont+"\">Image<br />Preview</div></div>";
            return htmlString;

        }
        #endregion

        #region IViewImage Members

        /// <summary>
        /// Stored on the model only; GetHTMLString does not read it, so the preview looks the same
        /// whatever file is set.
        /// </summary>
        public System.IO.FileInfo Image
        {
            get
            {
                return ViewImage.Image;
            }
            set
            {
               ViewImage.Image = value;
            }
        }

        #endregion

        #region Datasource
        /// <summary>
        /// Browsable(false) hides this property and the three overrides below from the property
        /// grid, while get and set still pass through to the base class unchanged.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public override string SourceDataGroup
        {
            get
            {
                return base.SourceDataGroup;
            }
            set
            {
                base.SourceDataGroup = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public override string SourceTextColumn
        {
            get
            {
                return base.SourceTextColumn;
            }
            set
            {
                base.SourceTextColumn = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public override string SourceValueColumn
        {
            get
            {
                return base.SourceValueColumn;
            }
            set
            {
                base.SourceValueColumn = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public override Boolean IsBind
        {
            get
            {
                return base.IsBind;
            }
            set
            {
                base.IsBind = value;
            }
        }

        #endregion
    }

    public class HTMLViewImageBuilder : HTMLControlBuilder
    {
        protected override string ModelType
        {
            get
            {
                return typeof(CViewImage).Name;
            }
        }

        /// <summary>
        /// Only the first value is used. A null or empty array throws InvalidOperationException,
        /// and a first value that is null or does not implement IViewImage throws
        /// InvalidCastException.
        /// </summary>
        protected override HTMLControl Build(object[] constructorValues)
        {
            if (constructorValues != null && constructorValues.Length > 0)
            {
                IViewImage viewImage = constructorValues[0] as IViewImage;
                if (viewImage != null)
                {
                    return new HTMLViewImage(viewImage);
                }
                else
                    throw new InvalidCastException();
            }
            else
                throw new InvalidOperationException();
        }
    }
}
