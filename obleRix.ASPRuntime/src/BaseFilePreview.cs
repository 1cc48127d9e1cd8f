/*
 * Base for a file preview control that draws a 32x32 thumbnail linked to the file, beside a delete
 * button whose event is raised again as this control's DeleteFile. Subclasses supply the thumbnail
 * and link URLs. The thumbnail URL is read once in OnInit, while the link URL is read at every
 * render. FileID must therefore be set before OnInit, for example through the constructor, or the
 * image URL is built from an empty ID.
 */
using System;
using System.Web.UI.WebControls;
using System.Web.UI;

namespace PortalBuilder.ASP
{
    public abstract class BaseFilePreview : WebControl
    {
        protected abstract string GetFileImagePreviewURL();

        protected abstract string GetFileLingPreviewURL();

        private Image m_Image;

        private string m_FieID = string.Empty;

        private DeleteFileButton m_DeleteImage = null;

        public event EventHandler DeleteFile;

        public BaseFilePreview()
        {
            m_Image = new Image();

            m_Image.Width = Unit.Pixel(32);

            m_Image.Height = Unit.Pixel(32);

            m_Image.ImageAlign = ImageAlign.NotSet;
        }

        public BaseFilePreview(string fileID)
            : this()
        {
            FileID = fileID;
        }

        public string FileID
        {
            get

            {
                return m_FieID;
            }

            set
            {
                m_FieID = value;
            }
        }

        public void Init(EventArgs e)
        {
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // Clearing first means a repeated OnInit does not leave a duplicate image or button.
            this.Controls.Clear();

            this.EnsureChildControls();

            this.Controls.Add(m_Image);

            m_Image.ImageUrl = GetFileImagePreviewURL();

            m_DeleteImage = new DeleteFileButton();

            this.Controls.Add(m_DeleteImage);

            m_DeleteImage.DeleteFile += new EventHandler(m_DeleteImage_DeleteFile);

            m_DeleteImage.Init(e);

           
        }

        /// <summary>
        /// Raises the event again with this control as sender, so handlers receive the preview
        /// rather than the inner button.
        /// </summary>
        private void m_DeleteImage_DeleteFile(object sender, EventArgs e)
        {
            if (DeleteFile != null)
                DeleteFile(this, EventArgs.Empty);
        }

        /// <summary>
        /// Writes a two-cell table with the linked image on the left and the delete button on the
        /// right. The button is created in OnInit, so this method depends on OnInit having run.
        /// </summary>
        protected override void RenderContents(HtmlTextWriter writer)
        {
            writer.Write("<table><tr><td>");

            string left = "<a runat=\"server\" href=\"" + GetFileLingPreviewURL() + "\" target=\"_blank\" >";

            writer.Write(left);

            m_Image.RenderControl(writer);

            string right = "";

            writer.Write(right);

            writer.Write("</a>");

            writer.Write("</td><td>");

            m_DeleteImage.RenderControl(writer);

            writer.Write("</td></tr></table>");
        }
    }
}
