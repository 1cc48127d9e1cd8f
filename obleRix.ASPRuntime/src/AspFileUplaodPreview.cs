/*
 * Supplies the two URLs that BaseFilePreview needs for a file: the thumbnail image comes from
 * HandlerHelper.GetFilePreview and the link target from HandlerHelper.GetFile, both keyed by
 * FileID.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web;

namespace PortalBuilder.ASP
{
    public class AspFileUplaodPreview : BaseFilePreview
    {
        public AspFileUplaodPreview() : base() { }

        public AspFileUplaodPreview(string fileID) : base(fileID) { }

        protected override string GetFileImagePreviewURL()
        {
            return HandlerHelper.GetFilePreview(FileID);
        }

        protected override string GetFileLingPreviewURL()
        {
            return HandlerHelper.GetFile(FileID);
        }
    }
}
