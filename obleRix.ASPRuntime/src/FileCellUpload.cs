/*
 * Shows a stored file as a 32 by 32 preview image linked to the file, next to a delete button
 * whose click is re-raised as this control's DeleteFile event. The image is built in the
 * constructor, so ImageUrl and FileID can update it at any time. The delete button is created in
 * OnInit.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;


namespace PortalBuilder.ASP
{
    /// <summary>
    /// 显示文件上传控件
    /// </summary>
    public class FileCellUpload : WebControl
    {
        public event EventHandler  DeleteFile;
        string m_FieID = string.Empty;
        DeleteFileButton m_DeleteImage = null;
        private Image  m_Image ;

        string m_ImageUrl  = "";
        public FileCellUpload()
        {
            m_Image = new Image();
            m_Image.Width = Unit.Pixel ( 32);
            m_Image.Height = Unit.Pixel(32);
            m_Image.ImageAlign  = ImageAlign.NotSet;
        }


        public string ImageUrl
        {
            set
            {
                m_ImageUrl = value;
                // A later FileID assignment overwrites this URL with the file preview. ImageUrl
                // "a.png" followed by FileID "7" shows the preview for 7, while the reverse order
                // shows a.png.
                OnImageUrlChanged();
            }
        }
        private void OnImageUrlChanged()
        {
            if (m_Image != null)
                m_Image.ImageUrl = m_ImageUrl;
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
            if (m_Image != null)
                m_Image.ImageUrl =HandlerHelper.GetFilePreview( m_FieID );
        }
       
        protected override void OnInit(EventArgs e)
        {

            base.OnInit(e);
            this.Controls.Clear();
            this.EnsureChildControls();
            this.Controls.Add(m_Image);
            // The preview derived from the file id is used only when no URL was set before init.
            if (string.IsNullOrEmpty(m_Image.ImageUrl))
                m_Image.ImageUrl =HandlerHelper.GetFilePreview( m_FieID );
 

            m_DeleteImage = new DeleteFileButton();
            m_DeleteImage.ID = "FileDelete";
            Controls.Add(m_DeleteImage);
         
            // The handler is attached on every init because the delete button is recreated each
            // time.
            m_DeleteImage.DeleteFile += new EventHandler(m_DeleteImage_DeleteFile);
        }

        void m_DeleteImage_DeleteFile(object sender, EventArgs e)
        {
            // The event is re-raised with this control as sender and empty args, and nothing
            // happens without a subscriber.
            if (DeleteFile  != null)
                DeleteFile(this, EventArgs.Empty);
         }
        protected override void RenderContents(HtmlTextWriter writer)
        {

            writer.Write("<table><tr><td>");
            // The link opens the full file in a new window and wraps the preview image.
            string href =  "<a runat=\"server\" href=\""+ HandlerHelper.GetFile ( m_FieID ) +"\" target=\"_blank\" >";
            writer.Write(href);
            m_Image.RenderControl(writer);
            string hrefEND = "";
            writer.Write(hrefEND);
                writer.Write("</a>");
            writer.Write("</td><td>");
            m_DeleteImage.RenderControl(writer);
            writer.Write("</td></tr></table>");
 
        }
    }
}
