/*
 * File upload control whose previews are AspFileUplaodPreview instances, one per file ID; list
 * handling, events and rendering come from AspBaseFileUpload.
 */
using System.Web.UI.WebControls;
using System.Drawing.Imaging;
using PortalBuilder.Proxy;

namespace PortalBuilder.ASP
{
    public class AspFileUploadControl : AspBaseFileUpload
    {
        /// <summary>
        /// 标准构造函数。
        /// </summary>
        public AspFileUploadControl()
            : base()
        {
            
        }

        #region Overridable Methods

        protected override BaseFilePreview CreateFilePreviewControl(string fileID) 
        {
            return new AspFileUplaodPreview(fileID);
        }
        #endregion
    }

    
}
