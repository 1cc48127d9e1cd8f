/*
 * Keeps one backup configuration, made of a schedule and two target folders, as an XML file in a
 * folder shared by all users. The constructor makes sure that folder exists and builds the file
 * path. Read swaps the in-memory Configuration for the file's contents, or keeps the defaults when
 * there is no file. Save overwrites the file with whatever Configuration holds, so changes made
 * through the property are kept only once Save is called.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Windows.Forms;
using Scheduler;

namespace PortalBuilder.Backup.Config
{
    public class CBackupConfigurator
    {
        /// <summary>
        /// Holds the defaults until Read loads a saved file or a caller replaces it.
        /// </summary>
        private CBackupConfiguration m_Configuration = new CBackupConfiguration();
        /// <summary>
        /// The trailing backslash matters because the file name is appended by plain concatenation.
        /// </summary>
        private string COMMON_BACKUP_DIR =
            Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\Portal Builder\Backup\";

        private string CONFIG_FILE = string.Empty;
        //*************************************************************************
        public CBackupConfigurator()
        {
            // create backup configuration directory if it doesn't exist
            if (!Directory.Exists(COMMON_BACKUP_DIR))
                Directory.CreateDirectory(COMMON_BACKUP_DIR);

            // For example, this gives "<CommonApplicationData>\Portal
            // Builder\Backup\BackupConfig.xml".
            CONFIG_FILE = COMMON_BACKUP_DIR + "BackupConfig.xml";
        }
        //*************************************************************************
        public void Read()
        {
            // A missing file is not an error, and the current Configuration stays as it is.
            if (!File.Exists(CONFIG_FILE))
                return;

            Stream s = null;

            try
            {
                // open file stream
                s = new FileStream(CONFIG_FILE, FileMode.Open, FileAccess.Read);

                // read contents of the configuration file (if it exists)
                XmlSerializer readSerializer = new XmlSerializer(typeof(CBackupConfiguration));

                // If the XML is malformed, Deserialize throws before this assignment, so
                // Configuration keeps its old value while the finally block still closes the
                // stream.
                this.Configuration = (CBackupConfiguration)readSerializer.Deserialize(s);
            }
            finally
            {
                // The stream is still null if the FileStream constructor threw, so there is
                // nothing to close.
                if (s != null)
                {
                    s.Close();
                    s.Dispose();
                    s = null;
                }
            }

        }
        //*************************************************************************
        public void Save()
        {
            Stream s = null;

            try
            {

                // create file stream (empty if doesn't exist)
                s = new FileStream(CONFIG_FILE, FileMode.Create, FileAccess.Write);

                // save to the file
                XmlSerializer writeSerializer = new XmlSerializer(typeof(CBackupConfiguration));

                // FileMode.Create has already emptied any existing file, so an exception here
                // leaves an incomplete file on disk.
                writeSerializer.Serialize(s, Configuration);
            }
            finally
            {
                if (s != null)
                {
                    s.Close();
                    s.Dispose();
                    s = null;
                }
            }
        }

        //*************************************************************************
        public CBackupConfiguration Configuration
        {
            get
            {
                return m_Configuration;
            }
            set
            {
                m_Configuration = value;
            }
        }

    }

    /// <summary>
    /// XmlSerializer uses the parameterless constructor and the public read/write properties, so
    /// any element missing from the file keeps its field initializer default.
    /// </summary>
    public class CBackupConfiguration
    {
        private CSchedulation m_Schedulation = new CSchedulation();
        /// <summary>
        /// These defaults point into each user's Documents folder, even though the configuration
        /// file itself is shared by all users.
        /// </summary>
        private string m_SqlBackupFolder =
            Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\Portal Builder Backups\Sql\";
        private string m_DataBackupFolder =
            Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\Portal Builder Backups\Data\";
        //*************************************************************************
        public CBackupConfiguration()
        {

        }
        //*************************************************************************
        public CSchedulation Schedulation
        {
            get
            {
                return m_Schedulation;
            }
            set
            {
                m_Schedulation = value;
            }
        }
        //*************************************************************************
        public string SqlBackupFolder
        {
            get
            {
                return m_SqlBackupFolder;
            }
            set
            {
                m_SqlBackupFolder = value;
            }
        }
        //*************************************************************************
        public string DataBackupFolder
        {
            get
            {
                return m_DataBackupFolder;
            }
            set
            {
                m_DataBackupFolder = value;
            }
        }
    }

}
