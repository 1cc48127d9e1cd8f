/*
 * Renders a one-row table of file thumbnails, each wrapped in a link that opens the file in a new
 * window. FileID holds a semicolon-separated list of file IDs. Subclasses supply the thumbnail URL
 * and the file URL for each ID. FileCell takes both URLs from HandlerHelper and uses 16-pixel
 * thumbnails instead of the 32-pixel base default.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using PortalBuilder.Model;
using PortalBuilder.Proxy;

namespace PortalBuilder.ASP
{
    public abstract class AspBaseViewFileCell : WebControl
    {
        private Image m_Image;
        /// <summary>
        /// Thumbnail size used for each image built in RenderContents; subclasses reset these in
        /// their constructors.
        /// </summary>
        protected Unit m_ImageWidth;
        protected Unit m_ImageHeight;
        private string m_FieID = string.Empty;
        public AspBaseViewFileCell()
        {
            m_Image = new Image();
            m_Image.Width = Unit.Pixel(32);
            m_Image.Height = Unit.Pixel(32);
            m_Image.ImageAlign = ImageAlign.NotSet;

            m_ImageHeight = Unit.Pixel(32);
            m_ImageWidth = Unit.Pixel(32);
        }

        public AspBaseViewFileCell(string fileID)
            : this()
        {
            this.FileID = fileID;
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
            // Child controls are cleared before EnsureChildControls, so each init starts from an
            // empty control tree.
            this.Controls.Clear();

            this.EnsureChildControls();

           


        }

        protected abstract string GetFileImagePreviewURL(string fileID);

        protected abstract string GetFileLingPreviewURL(string fileID);

        protected override void RenderContents(HtmlTextWriter writer)
        {
            writer.Write("<table><tr>");
            // Split never yields null. For "a;;b;" it gives "a", "", "b", "", and only a and b get
            // cells; an empty FileID gives a row with no cells.
            string[] vals = this.FileID.Split(';');
            if (vals != null)
            {
                foreach (string val in vals)
                {
                    if (string.IsNullOrEmpty(val))
                        continue;

                    Image img = new Image();
                    img.Width = this.m_ImageHeight;
                    img.Height = this.m_ImageWidth;
                    img.ImageAlign = ImageAlign.NotSet;

                    // A new Image is built for each file rather than reusing one, so each cell
                    // carries its own URL.
                    img.ImageUrl = GetFileImagePreviewURL(val);

                    writer.Write("<td>");
                    // target _blank makes the browser open the file URL in a new window.
                    string link = @"<a runat=""server"" href=""" + GetFileLingPreviewURL(val) + @""" target=""_blank"" >";
                    writer.Write(link);
                    img.RenderControl(writer);
                    writer.Write(@"</a>");
                    writer.Write("</td>");
                }
            }
            writer.Write("</tr></table>");
        }       
    }
    public class FileCell : AspBaseViewFileCell
    {

        public FileCell() : base()
        {            
            // Runs after the base constructor has set 32 pixels, so the 16-pixel size wins.
            this.m_ImageHeight = Unit.Pixel(16);
            this.m_ImageWidth = Unit.Pixel(16);
        }

        public FileCell(string fileId)
            : base(fileId)
        {
            this.m_ImageHeight = Unit.Pixel(16);
            this.m_ImageWidth = Unit.Pixel(16);
        }

        protected override string GetFileImagePreviewURL(string fileID)
        {
            return HandlerHelper.GetFilePreview(fileID);   
        }

        protected override string GetFileLingPreviewURL(string fileID)
        {
            return HandlerHelper.GetFile(fileID); 
        }
    }
}
