/*
 * A cell that shows a file as a 16 by 16 pixel image: its preview is a 16 by 16 thumbnail and its
 * link opens the full image.
 */
using System.Web.UI;
using System.Web.UI.WebControls;

namespace PortalBuilder.ASP
{
    public class ImageCell :AspBaseViewFileCell
    {
        public ImageCell()
        {
            m_ImageHeight = Unit.Pixel(16);
            m_ImageWidth = Unit.Pixel(16);
        }

        public ImageCell(string fileId)
            : base(fileId)
        {
            // Both constructors set the size, so a cell built with a file ID is also 16 by 16.
            m_ImageHeight = Unit.Pixel(16);
            m_ImageWidth = Unit.Pixel(16);
        }

        protected override string GetFileImagePreviewURL(string fileID)
        {
            return HandlerHelper.GetImageThumbnailFile(fileID, 16 , 16 );
        }

        protected override string GetFileLingPreviewURL(string fileID)
        {
            return HandlerHelper.GetImageFile(fileID);
        }
    }
}
