using System;
using System.IO;

namespace PortalBuilder.Model
{
    /// <summary>
    /// A link to the file held in its bound column.
    /// </summary>
    [Serializable]
    [PortalModel]
    public class CViewFile : CViewControl, IViewFile
    {
        protected FileInfo m_File = null;

        public CViewFile()
        {
        }

        public FileInfo File
        {
            get { return m_File; }
            set { m_File = value; }
        }
    }
}
