/*
 * Provides an image upload control whose previews show a 32 by 32 thumbnail linked to the full
 * image. It also provides the compiler and builder that map the CImageUpload model type to that
 * control's tag. AspImageUploadControl only chooses the preview class and inherits everything else
 * from AspBaseFileUpload.
 */
using System.Web.Hosting ;

using System.Web; 
using System.Web.UI;
using System.Web.UI.WebControls;

using PortalBuilder.Base ;
using PortalBuilder.DatabaseProvider ;
using PortalBuilder.Proxy;
using PortalBuilder.Model;
using PortalBuilder.PortalServices;

 
namespace PortalBuilder.ASP
{
    public class AspImageUploadControl : AspBaseFileUpload
    { 
        public AspImageUploadControl()
            : base()
        { 
        }
        /// <summary>
        /// Called with the id of a stored file. The preview it returns builds image-specific URLs
        /// from that id.
        /// </summary>
        protected override  BaseFilePreview  CreateFilePreviewControl(string fileID)
        {
            return new AspImageUplaodPreview(fileID);
        }
    }
    public class AspImageUplaodPreview : BaseFilePreview
    {
        public AspImageUplaodPreview()
            : base()
        {

        }
        public AspImageUplaodPreview(string fileID):base(fileID)
        {
        }
        protected override string GetFileImagePreviewURL()
        {
            // The thumbnail is requested at 32 by 32 for the given file id.
            return HandlerHelper.GetImageThumbnailFile(FileID, 32, 32);
        }
        protected override string GetFileLingPreviewURL()
        {
 
            // The link target is the full image for the same file id.
            return HandlerHelper.GetImageFile(FileID);
        }
    }
}
namespace PortalBuilder.ASP
{
    public class ImageUplaodCompailer : EditControlCompailer
    {
        public ImageUplaodCompailer()
            : base()
        { }
        public override string ASPXTag
        {
            get {
                return "aspmodel:AspImageUploadControl";

            }
        }
        public override string ModelType
        {
            get { return "CImageUpload"; }
        } 
    }
    public class ImageUplaodCompailerBuilder : ASPXModelCompailerBuider
    {
        public ImageUplaodCompailerBuilder()
            : base()
        { }

        protected override string  ModelType
        {
            get { return "CImageUpload"; }
        }

        protected override ASPXModelCompailer Build()
        {
            return new ImageUplaodCompailer();
        }

        /// <summary>
        /// Constructor values are ignored, and a new compiler is returned as from Build().
        /// </summary>
        protected override ASPXModelCompailer Build(object[] constructorValues)
        {
           
            return Build() ;
        }
    }
}
