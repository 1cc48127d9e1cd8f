/*
 * Models an image upload control on a page. It is an edit control that starts 250 pixels wide and
 * 35 pixels high with a transparent background, and it holds the chosen picture as a FileInfo that
 * callers read and replace freely.
 */
using System;
using System.IO;

namespace PortalBuilder.Model
{
    /// <summary>
    /// 上传组件实现类
    /// </summary>
   [Serializable]
    [PortalModel]
    public  class CImageUpload : CEditControl, IImageUpload
    {
        protected System.IO.FileInfo m_Image;
        public CImageUpload()
        {
            m_Width = System.Web.UI.  WebControls.Unit.Pixel(250);
            m_Height = System.Web.UI.WebControls.Unit.Pixel(35);
            BackColor = System.Drawing.Color.Transparent;
        }

        /// <summary>
        /// 得到/设置关联的图片连接
        /// </summary>
        public System.IO.FileInfo  Image
        {
            get
            {
                return m_Image;
            }
            set
            {
                m_Image = value;
            }
        }

    }
}
