/*
 * Bundles an image with an integer index and a path, set once by the constructor and exposed only
 * through read-only getters.
 */
using System;

namespace PageDesigner
{
    class ImageEntry
    {
        private System.Drawing.Image m_Image = null;
        private int m_Index = -1;
        private string m_Path = null;

        /// <summary>
        /// Stores the arguments unchecked, so a null image or path, or a negative index, is
        /// returned unchanged.
        /// </summary>
        public ImageEntry(System.Drawing.Image img, int index, String path)
        {
            m_Image = img;
            m_Index = index;
            m_Path = path;
        }

        public System.Drawing.Image Image
        {
            get
            {
                return m_Image;
            }
        }

        public string Path
        {
            get
            {
                return m_Path;
            }
        }

        public int Index
        {
            get
            {
                return m_Index;
            }
        }
    }
}
