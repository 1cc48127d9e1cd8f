using System;
using System.IO;

namespace PortalBuilder.Model
{
    /// <summary>
    /// A control that uploads a file into its bound column.
    /// </summary>
    [Serializable]
    [PortalModel]
    public class CFileUpload : CEditControl, IFileUpload
    {
        protected FileInfo m_File = null;

        public CFileUpload()
        {
        }

        public FileInfo File
        {
            get { return m_File; }
            set { m_File = value; }
        }
    }
}
