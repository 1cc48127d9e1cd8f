using System;
using SQLDMO;

namespace PortalBuilder.Backup.Engine
{
    public partial class CSqlBackup
    {
        //*******************************************************************
        /// <summary>
        /// Writes the rows of one table into &lt;folder&gt;\&lt;table&gt;.dat in native format, the file
        /// that RestoreDataThread imports again.
        /// </summary>
        private void ExportTable(Table2 Table, string Folder)
        {
            m_BulkCopy2.DataFileType = SQLDMO_DATAFILE_TYPE.SQLDMODataFile_NativeFormat;
            m_BulkCopy2.DataFilePath = Folder + "\\" + Table.Name + ".dat";
            Table.ExportData(m_BulkCopy2);
        }
    }
}
