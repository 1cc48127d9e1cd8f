/*
 * Keeps only the image path as a string, empty until set; nothing here checks that the path
 * exists.
 */
using System;

namespace PortalBuilder.Model
{
    /// <summary>
    /// An image shown on a page.
    /// </summary>
    [Serializable]
    [PortalModel]
    public class CImage : CPortalControl, IImage
    {
        protected string m_ImagePath = string.Empty;

        public CImage()
        {
        }

        public string ImagePath
        {
            get { return m_ImagePath; }
            set { m_ImagePath = value; }
        }
    }
}
