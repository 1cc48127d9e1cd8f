/*
 * Maps a file extension to its content type string and, for images, to the matching System.Drawing
 * ImageFormat. The file lookup passes image extensions to the image lookup and drops the format it
 * gets back. Matching is exact and case-sensitive, so ".JPG" falls to the default.
 */
using System.Drawing.Imaging;

namespace PortalBuilder.ASP
{
    /// <summary>
    /// The content types of the files and images the handlers send, by extension (with its dot,
    /// lower case).
    /// </summary>
    public static class MIMEType
    {
        public static string GetFileMIMEType(string extension)
        {
            switch (extension)
            {
                case ".txt": return "text/plain";
                case ".htm":
                case ".html": return "text/html";
                case ".xml": return "text/xml";
                case ".pdf": return "application/pdf";
                case ".doc": return "application/msword";
                case ".xls": return "application/vnd.ms-excel";
                case ".zip": return "application/zip";
                case ".gif":
                case ".jpg":
                case ".jpeg":
                case ".png":
                case ".bmp":
                case ".ico":
                    ImageFormat format;
                    return GetImageMIMEType(extension, out format);
                // Any other extension, null included, gets application/octet-stream.
                default: return "application/octet-stream";
            }
        }

        public static string GetImageMIMEType(string extension, out ImageFormat format)
        {
            switch (extension)
            {
                case ".gif": format = ImageFormat.Gif; return "image/gif";
                case ".jpg":
                case ".jpeg": format = ImageFormat.Jpeg; return "image/jpeg";
                case ".png": format = ImageFormat.Png; return "image/png";
                case ".ico": format = ImageFormat.Icon; return "image/x-icon";
                // Both ".bmp" and any unlisted extension land here as Bmp, so passing ".txt"
                // straight to this method yields image/bmp.
                default: format = ImageFormat.Bmp; return "image/bmp";
            }
        }
    }
}
