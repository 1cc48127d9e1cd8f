/*
 * Builds relative links to the server's file handlers, passing the file ID and, for thumbnails,
 * the pixel size in the query string.
 */
using System.Drawing;

namespace PortalBuilder.ASP
{
    public class HandlerHelper
    {
        public static string GetImageFile(string fileID)
        {
            return "./ImageFileLocator.iflx?FileID=" + fileID;
        }

        public static string GetImageThumbnailFile(string fileID,Size size )
        {
            return GetImageThumbnailFile(fileID, size.Width, size.Height );
        }


        public static string GetImageThumbnailFile(string fileID, int width, int height)
        {
            // For example, fileID "abc" at 16 by 16 gives
            // "./ImageThumbnailFile.itfx?FileID=abc&w=16&h=16".
            return "./ImageThumbnailFile.itfx?FileID=" + fileID + "&w=" + width.ToString() + "&h="+ height.ToString();
        }

        public static string GetFile(string fileID)
        {
            return "./FileLocator.flx?FileID=" + fileID ;
        }

        public static string GetFilePreview(string fileID)
        {
            return "./FilePreviewLocator.fplx?FileID=" + fileID;
        }
    }
}
