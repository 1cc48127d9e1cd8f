/*
 * Grid cell for a file: the preview image URL and the link URL both come from HandlerHelper, using
 * the file-preview and plain-file addresses for the given file id.
 */
using PortalBuilder.Model;
using System.Web;

namespace PortalBuilder.ASP
{
    public class AspViewFileCell : AspBaseViewFileCell
    {
        public AspViewFileCell() : base()
        { }

        public AspViewFileCell(string fileid)
            : base(fileid)
        { }

        protected override string GetFileImagePreviewURL(string fileID)
        {
            return PortalBuilder.ASP.HandlerHelper.GetFilePreview(fileID);
        }

        protected override string GetFileLingPreviewURL(string fileID)
        {
            return PortalBuilder.ASP.HandlerHelper.GetFile(fileID);
        }
    }
}
