/*
 * Runs a scheduled portal backup. Start reads the backup settings, creates the SQL and data backup
 * folders, locates the portal's Web folder and configuration, and registers OnTask with the
 * scheduler. On each run, OnTask exports the database to a temporary folder, zips it into a
 * timestamped archive and deletes the folder. It then copies the storage folder's files into a
 * data backup folder named with the same timestamp. Start must run before any task, because OnTask
 * reads the portal configuration that Start loads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;

using PortalBuilder.Backup.Config;
using Scheduler;

namespace PortalBuilder.Backup.Engine
{
    public class CBackupEngine
    {
        private CBackupConfigurator Configurator = new CBackupConfigurator();

        private CScheduler Scheduler = new CScheduler();

        private PortalConfig PortalConfiguration = null;

        private String WEB_DIR = String.Empty;

        private String STORAGE_DIR = String.Empty;

        public CBackupEngine()
        {
        }

        /// <summary>
        /// If the object is collected without an explicit Stop call, the finalizer stops
        /// scheduling.
        /// </summary>
        ~CBackupEngine()
        {
            Stop();
        }

        public void Start()
        {						
			Configurator.Read();

			if (Directory.Exists(Configurator.Configuration.SqlBackupFolder) == false)
			{
				Directory.CreateDirectory(Configurator.Configuration.SqlBackupFolder);
			}

			if (Directory.Exists(Configurator.Configuration.DataBackupFolder) == false)
			{
                Directory.CreateDirectory(Configurator.Configuration.DataBackupFolder);
			}

			Scheduler.Schedulation = Configurator.Configuration.Schedulation;
			Scheduler.Schedulation.Task.StartCallback = new DTaskStart(OnTask);

			// The Web folder sits beside the application folder. A base directory of C:\App\Bin\
			// loses its trailing backslash, then everything from the last backslash, giving C:\App
			// and a WEB_DIR of C:\App\Web\.
			String APP_DIR = AppDomain.CurrentDomain.BaseDirectory;
			if (APP_DIR.EndsWith("\\") || APP_DIR.EndsWith("/"))
			{
				APP_DIR = APP_DIR.Remove(APP_DIR.Length - 1, 1);
			}
			Int32 At = APP_DIR.LastIndexOfAny(new char[] { '\\', '/' });
			APP_DIR = APP_DIR.Remove(At);
			WEB_DIR = APP_DIR + "\\Web\\";
            this.PortalConfiguration = PortalConfig.Read(WEB_DIR);
			this.STORAGE_DIR = WEB_DIR + "STORAGE_FOLDER\\";

            Scheduler.StartScheduling();
        }

        public void Stop()
        {
            if (Scheduler != null)
                Scheduler.StopScheduling();
        }

        private void OnTask()
        {			
			CSqlBackup Backup = new CSqlBackup();

			try
			{				
				// The time is captured once so that the export folder, the archive name and the
				// data backup folder all share one timestamp.
				DateTime When = DateTime.Now;

				SqlAuthenticationType AuthenticationType = SqlAuthenticationType.SqlAuthentication;
				// Only the value "win", in any letter case, selects Windows authentication; any
				// other value uses the SQL user name and password.
				if(PortalConfiguration.SQLAuthorization.ToLower() == "win") AuthenticationType = SqlAuthenticationType.WindowsAuthentication;
                Backup.ConnectWithDatabase(PortalConfiguration.SQLServer, PortalConfiguration.SQLDatabase
                    , AuthenticationType, PortalConfiguration.SQLUserName, PortalConfiguration.SQLPassword);

                String ExportFolder = Configurator.Configuration.SqlBackupFolder + "\\" + When.ToString("ddMMyyHHmmss");
                Backup.ExportData(ExportFolder, false);
                String ExportFile = Configurator.Configuration.SqlBackupFolder + "\\" + this.PortalConfiguration.ApplicationName + "_" + When.ToString("ddMMyyHHmmss") + ".SqlBackup";
                obleRix.ZipLib.ZipUtil.ZipFiles(ExportFolder, ExportFile, "", new obleRix.ZipLib.ZipEntryDelegate(this.OnZip));
                Directory.Delete(ExportFolder, true);

				// Reading from storage folder
				if (Directory.Exists(STORAGE_DIR))
				{
					// Only files directly inside the storage folder are copied, and its subfolders
					// are not included.
					foreach (String File in Directory.GetFiles(STORAGE_DIR))
					{
                        String BackupFolder = Configurator.Configuration.DataBackupFolder + "\\" + When.ToString("ddMMyyHHmmss") + "\\";
						if (Directory.Exists(BackupFolder) == false)
						{
							Directory.CreateDirectory(BackupFolder);
						}

						String StorageFile = BackupFolder + Path.GetFileName(File);
						System.IO.File.Copy(File, StorageFile);
					}
				}
			}
			catch(Exception E)
			{
				// The assembly's full name is used as the event source, and an exception thrown by
				// any earlier step skips all the steps after it.
				EventLog.WriteEntry(this.GetType().Assembly.FullName, E.Message, EventLogEntryType.Error);
			}
			finally
			{
				if(Backup != null)
				{
					Backup.Close();
				}
			}
        }

        private void OnZip(obleRix.ZipLib.ZipEntryEx Entry)
        {
        }
    }
}
