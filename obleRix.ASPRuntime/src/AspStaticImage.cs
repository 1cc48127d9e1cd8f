/*
 * Shows one image whose address is built when the page renders, from the portal directory's folder
 * name and an image name kept in view state. CreateChildControls puts the child Image in place and
 * copies the control's style and border settings to it. OnPreRender then sets the image's URL
 * through GetImageURL, so changes to ImagePath made before prerender still take effect.
 */
using System;
using System.IO;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PortalBuilder.Model;
using PortalBuilder.Proxy;

namespace PortalBuilder.ASP
{
    /// <summary>
    /// A server control that represents an image.
    /// </summary>
    public class AspStaticImage: ASPStaticControls, IImage
    {
        /// <summary>
        /// Created on first use in CreateChildControls and reused afterwards, so the same instance
        /// is added again after Controls.Clear.
        /// </summary>
        private Image m_Image = null;

        /// <summary>
        /// Constructor for AspStaticImage.
        /// </summary>
        public AspStaticImage()
        {
        }

        /// <summary>
        /// Destructor for AspStaticImage.
        /// </summary>
        ~ AspStaticImage()
        {
        }

        /// <summary>
        /// Create the child controls.
        /// </summary>
        protected override void CreateChildControls()
        {
            // Clearing first keeps a repeated call from adding the image twice.
            Controls.Clear();

            base.CreateChildControls();

            if (m_Image == null)
                m_Image = new Image();

            Controls.Add(m_Image);
            ApplyStyleToChildControl(m_Image);
            ApplyBorderStyleToChildControl(m_Image);
        }

        /// <summary>
        /// Sets the image url of the child image
        /// before the control is rendered.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);

            // If child controls were never created, no URL is set.
            if (m_Image != null)
            {
                m_Image.ImageUrl = GetImageURL();
            }
        }

        /// <summary>
        /// Gets the image url. If no image path is stored, an image URL can not be set
        /// and an empty string is returned.
        /// </summary>
        protected string GetImageURL()
        {
            DirectoryInfo di = new DirectoryInfo(PortalBuilder.Proxy.oXPortalProxy.Proxy.PortalDirectory);
            // Only the last folder name of the portal directory is used: a PortalDirectory of
            // C:\Data\Sales gives "~/Portal/Sales/Images/Pages/".
            string strImageUrl = "~/Portal/" + di.Name + "/Images/Pages/";
            // With ImagePath "logo.png" the result is "~/Portal/Sales/Images/Pages/logo.png". An
            // empty ImagePath gives "", so the folder path alone is never returned.
            strImageUrl = (!string.IsNullOrEmpty(ImagePath)) ? (strImageUrl + ImagePath) : "";
            return strImageUrl;
        }

        /// <summary>
        /// 	Gets or sets a value that is the path, relative to the portal's page image folder,
        ///		of the image to display in an System.Web.UI.WebControls.Image control.
        /// </summary>
        public string ImagePath
        {
            get
            {
                // Keeping the value in ViewState carries it across postbacks; a missing entry
                // reads as an empty string.
                return (ViewState["ImagePath"] != null) ? (string)ViewState["ImagePath"] : string.Empty;
            }

            set
            {
                ViewState["ImagePath"] = value;
            }
        }
    }
}
