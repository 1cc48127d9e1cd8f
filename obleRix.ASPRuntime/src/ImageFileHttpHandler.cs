/*
 * Serves an image by decoding the stored file and re-encoding it into the response.
 * GetContentMimeType looks up the MIME type from the lowercased extension and, through its out
 * parameter, sets the ImageFormat that HandleRequest then uses.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Web;
using PortalBuilder.Proxy;

namespace PortalBuilder.ASP
{
    public class ImageFileHttpHandler : BaseFileHttpHandler
    {
        /// <summary>
        /// Stays Bmp until GetContentMimeType overwrites it.
        /// </summary>
        private ImageFormat m_ImageFormat = ImageFormat.Bmp;

        public ImageFileHttpHandler()
            : base()
        {

        }

        protected override string GetContentMimeType()
        {
            string filext = Path.GetExtension(m_FilePath).ToLower();
            string mine = MIMEType.GetImageMIMEType(filext, out m_ImageFormat);

            return mine;
        }

        protected override void HandleRequest(HttpContext context)
        {
            using (Image img = Image.FromFile(m_FilePath))
            {
                img.Save(context.Response.OutputStream, m_ImageFormat);
            }
        }
    }
}
