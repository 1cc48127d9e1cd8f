/*
 * Shows a 32x32 image, linked to a file, beside a DeleteFileButton, laid out in a one-row table.
 * The delete button's DeleteFile event is passed on as this control's own DeleteFile. The image
 * source comes from ImageUrl, from FileID's preview URL, or, when no ImageUrl is set, from a 32x32
 * thumbnail chosen at init. The link points to HandlerHelper.GetFile for the current file ID and
 * opens in a new window.
 */
using System;
using System.Web.UI.WebControls;
using System.Web.UI;
using PortalBuilder.Base;

namespace PortalBuilder.ASP
{
    public class ImageCellUpload : WebControl
    {
        Image m_Image;
        string m_FieID = string.Empty;
        public event EventHandler DeleteFile;
        DeleteFileButton m_DeleteImage = null;
        string m_ImageUrl = "";
        public ImageCellUpload()
        {
            m_Image = new Image();
            m_Image.Width = Unit.Pixel(32);
            m_Image.Height = Unit.Pixel(32);
            m_Image.ImageAlign = ImageAlign.NotSet;
        }

        /// <summary>
        /// Write-only; before init, whichever of ImageUrl or FileID is set last decides the image
        /// source.
        /// </summary>
        public string ImageUrl
        {
            set
            {
                m_ImageUrl = value;
                OnImageUrlChanged();
            }
        }

        private void OnImageUrlChanged()
        {
            if (m_Image != null) m_Image.ImageUrl = m_ImageUrl;
        }

        public string FileID
        {
            set
            {
                m_FieID = value;
                OnFieIDChanged();
            }
        }

        private void OnFieIDChanged()
        {
            if (m_Image != null) m_Image.ImageUrl = HandlerHelper.GetFilePreview(m_FieID);
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // Clearing first keeps a repeated init from adding the image and delete button twice.
            this.Controls.Clear();
            this.EnsureChildControls();
            this.Controls.Add(m_Image);
            // At init a preview URL from FileID gives way to a 32x32 thumbnail of the current file;
            // an ImageUrl set earlier is kept.
            if (string.IsNullOrEmpty(m_ImageUrl))
                m_Image.ImageUrl = HandlerHelper.GetImageThumbnailFile(m_FieID,32,32);
            m_DeleteImage = new DeleteFileButton();
            // A fixed ID keeps the button's naming stable across requests, so its postback is
            // routed back to it.
            m_DeleteImage.ID = "ImageDelete";
            this.Controls.Add(m_DeleteImage);
            m_DeleteImage.DeleteFile += new EventHandler(m_DeleteImage_DeleteFile);
        }

        void m_DeleteImage_DeleteFile(object sender, EventArgs e)
        {
            if (DeleteFile != null) DeleteFile(this, EventArgs.Empty);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            // The children are written by hand so the image link and the delete button sit in two
            // cells of one table row.
            writer.Write("<table><tr><td>");
            string linkBegin = "<a runat=\"server\" href=\"" + HandlerHelper.GetFile(this.m_FieID) + "\" target=\"_blank\" >";
            writer.Write(linkBegin);
            m_Image.RenderControl(writer);

            string linkEnd = "";
            writer.Write(linkEnd);
            writer.Write("</a>");
            writer.Write("</td><td>");
            m_DeleteImage.RenderControl(writer);
            writer.Write("</td></tr></table>");
        }

    }
}
