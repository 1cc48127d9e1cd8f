/*
 * Grid cell for an image file: the preview is a 32 by 32 thumbnail URL from HandlerHelper, and the
 * link opens the full image through its image-file URL.
 */
using PortalBuilder.Model;
using System.Web;

namespace PortalBuilder.ASP
{
    public class AspViewImageCell : AspBaseViewFileCell
    {
        public AspViewImageCell()
            : base()
        { }

        public AspViewImageCell(string fileid):base(fileid)
        {

        }

        protected override string GetFileImagePreviewURL(string fileID)
        {
            return PortalBuilder.ASP.HandlerHelper.GetImageThumbnailFile(fileID, 32, 32);
        }

        protected override string GetFileLingPreviewURL(string fileID)
        {
            return PortalBuilder.ASP.HandlerHelper.GetImageFile(fileID);
        }
    }
}
