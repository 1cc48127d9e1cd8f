using System;
using System.IO;

namespace PortalBuilder.Model
{
    /// <summary>
    /// An image held in its bound column.
    /// </summary>
    [Serializable]
    [PortalModel]
    public class CViewImage : CViewControl, IViewImage
    {
        protected FileInfo m_Image = null;

        public CViewImage()
        {
        }

        public FileInfo Image
        {
            get { return m_Image; }
            set { m_Image = value; }
        }
    }
}
