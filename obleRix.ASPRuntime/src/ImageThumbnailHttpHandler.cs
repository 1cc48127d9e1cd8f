/*
 * Serves a scaled-down copy of a stored image. ValidateParameters reads the "w" and "h" query
 * values into Width and Height, GetContentMimeType picks the MIME type and ImageFormat from the
 * extension, and HandleRequest loads the file, shrinks it with GetThumbnail and writes it in that
 * format.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Web;
using PortalBuilder.Proxy;
namespace PortalBuilder.ASP
{
    public class ImageThumbnailHttpHandler : BaseFileHttpHandler
    {
        private ImageFormat m_ImageFormat = ImageFormat.Bmp;

        protected string WIDTH_PARAM = "w";
        protected string HEIGHT_PARAM = "h";

        /// <summary>
        /// These defaults hold only until ValidateParameters replaces them; a missing query value
        /// becomes 0 there, meaning that side follows the other.
        /// </summary>
        protected int Width = 32;
        protected int Height = 32;

        public ImageThumbnailHttpHandler() : base()
        {

        }

        protected override string GetContentMimeType()
        {
            string filext = Path.GetExtension(m_FilePath).ToLower();
            string mine = MIMEType.GetImageMIMEType(filext, out m_ImageFormat);

            return mine;
        }

        public override bool ValidateParameters(HttpContext context)
        {
            if (base.ValidateParameters(context))
            {
                if (!string.IsNullOrEmpty(context.Request.QueryString[WIDTH_PARAM]))
                {
                    if (!int.TryParse(context.Request.QueryString[WIDTH_PARAM], out Width))
                        return false;
                }
                else
                    Width = 0;

                if (!string.IsNullOrEmpty(context.Request.QueryString[HEIGHT_PARAM]))
                {
                    if (!int.TryParse(context.Request.QueryString[HEIGHT_PARAM], out Height))
                        return false;
                }
                else
                    Height = 0;

                // Rejects negative sizes and the case where both sides are missing or zero:
                // w=0&h=0 fails, w=64 alone passes.
                if (Width < 0 || Height < 0 || (Width <= 0 && Height <= 0))
                    return false;
                else
                    return true;
            }
            else
                return false;
        }

        protected override void HandleRequest(HttpContext context)
        {
            using (Image img = Image.FromFile(m_FilePath))
            {
                using (Image img2 = GetThumbnail(img))
                {
                    img2.Save(context.Response.OutputStream, m_ImageFormat);
                }
            }
        }

        private Image GetThumbnail(Image imgSrc)
        {
            //大小是原来图片的大小
            int originalSmallWidth = imgSrc.Width;
            int originalSmallHeigh = imgSrc.Height;

            int nowidth = Width;
            int noheigh = Height;

            // Only width given: it is capped at the source width, and the height keeps the aspect
            // ratio using integer division, e.g. a 200x100 source with w=50 gives 50x25, and with
            // w=400 gives 200x100.
            if (Width > 0 && Height == 0)
            {
                nowidth = Math.Min(Width, originalSmallWidth);
                noheigh = originalSmallHeigh * nowidth / originalSmallWidth;
            }
            else if (Height > 0 && Width == 0)
            {
                noheigh = Math.Min(Height, originalSmallHeigh);
                nowidth = originalSmallWidth * noheigh / originalSmallHeigh;
            }
            else
            {
                nowidth = Math.Min(Width, originalSmallWidth);
                noheigh = Math.Min(Height, originalSmallHeigh);
            }

            return imgSrc.GetThumbnailImage(nowidth, noheigh, imgAbortDel, IntPtr.Zero);
        }

        private static bool ImgAbort()
        {
            return false;
        }

        /// <summary>
        /// GetThumbnailImage requires an abort callback; this one returns false, so thumbnail
        /// creation is not cancelled.
        /// </summary>
        private static System.Drawing.Image.GetThumbnailImageAbort imgAbortDel = new Image.GetThumbnailImageAbort(ImgAbort);
    }
}
