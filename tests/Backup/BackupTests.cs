/*
 * Tests the backup settings and a full scheduled backup. One test saves a configuration with its
 * own folder and schedule and reads it back, checking that unchanged values keep their defaults.
 * The other builds a portal database with one role row and a site folder holding one stored file.
 * It then starts the backup service, waits for its single run and stops it, extracts the SQL
 * archive and restores it into a second database to query the row. xUnit makes a new instance for
 * each test, so every test gets its own temporary folder, which Dispose deletes along with the
 * settings file.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using PortalBuilder.Backup.Config;
using PortalBuilder.Backup.Engine;
using PortalBuilder.DatabaseProvider;
using PortalBuilder.Base;
using PortalBuilder.Tests.Web;
using PortalBuilder.Model;
using Xunit;
using static PortalBuilder.Tests.DataModel.DataModelDesignerTests;

namespace PortalBuilder.Tests.Backup
{
    /// <summary>
    /// The backup settings, and the scheduled backup run by its start against the SQL Server
    /// stand-in, restored into a new database. Both use the one settings file of the machine.
    /// </summary>
    public class BackupTests : IDisposable
    {
        /// <summary>
        /// Machine-wide settings file: the first test deletes it before reading defaults, and
        /// Dispose deletes it after each test.
        /// </summary>
        static readonly string ConfigFile = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\Portal Builder\Backup\BackupConfig.xml";
        /// <summary>
        /// Unique for each test instance, so the two tests never share backup or restore folders.
        /// </summary>
        readonly string m_Folder = Path.Combine(Path.GetTempPath(), "pb-backup-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            File.Delete(ConfigFile);
            if (Directory.Exists(m_Folder))
                Directory.Delete(m_Folder, true);
        }

        [Fact]
        public void SettingsAreReadWithTheirDefaultsSavedAndReadBack()
        {
            // Removed first so that the asserts below see defaults rather than values left by
            // another run.
            File.Delete(ConfigFile);
            CBackupConfigurator configurator = new CBackupConfigurator();
            configurator.Read();
            Assert.EndsWith(@"\Portal Builder Backups\Sql\", configurator.Configuration.SqlBackupFolder);
            Assert.EndsWith(@"\Portal Builder Backups\Data\", configurator.Configuration.DataBackupFolder);

            DateTime start = new DateTime(2026, 12, 24, 3, 30, 0);
            configurator.Configuration.SqlBackupFolder = m_Folder + "/Sql/";
            configurator.Configuration.Schedulation.StartTime = start;
            configurator.Configuration.Schedulation.IntervalMinutes = 60;
            configurator.Save();

            CBackupConfigurator read = new CBackupConfigurator();
            read.Read();
            Assert.Equal(m_Folder + "/Sql/", read.Configuration.SqlBackupFolder);
            Assert.EndsWith(@"\Portal Builder Backups\Data\", read.Configuration.DataBackupFolder);
            Assert.Equal(start, read.Configuration.Schedulation.StartTime);
            // Traced: the start is 03:30 and the interval is 60 minutes; asked at 04:31, the next
            // run on the hourly grid from the start is 05:30, which is the start plus two hours.
            Assert.Equal(start.AddHours(2), read.Configuration.Schedulation.NextRun(start.AddMinutes(61)));
        }

        [Fact]
        public void ScheduledRunMakesAnArchiveThatRestoresIntoANewDatabase()
        {
            // A portal database with one row, made by the SQL provider, and its site beside the
            // program's folder (App/Bin is the build's bin folder, App/Web the site).
            IPortalDataModel model = NewPortal().Portal.DataModel;
            model.Name = "pb" + Guid.NewGuid().ToString("N").Substring(0, 10);
            IDBProviderManager manager = oXDBProviderManagerFactory.Factory.Create("SQLDBProvider");
            Assert.True(((IDBDataModelProvider)manager.GetProvider(typeof(IDBDataModelProvider))).Create(model).Sucess);
            PortalConfig settings = PortalConfig.Config;
            PortalSite.Execute(model.Name, "INSERT INTO tblRole (ID, Name) VALUES (@p0, @p1)", 7, "Editors");

            string web = Path.Combine(m_Folder, "App", "Web");
            Directory.CreateDirectory(Path.Combine(web, "STORAGE_FOLDER"));
            File.WriteAllText(Path.Combine(web, "STORAGE_FOLDER", "7.txt"), "stored");
            // A symbolic link rather than a copy places the built binaries at App/Bin beside
            // App/Web; ln is the Linux command, matching the mono launch below.
            Process.Start("ln", "-s " + Path.Combine(PortalSite.Root, "bin") + " " + Path.Combine(m_Folder, "App", "Bin")).WaitForExit();
            PortalConfig site = PortalConfig.Read(web);
            // Every key of the test's own configuration, the SQL server and credentials among
            // them, goes into the site's; ApplicationName then gives the Shop_ prefix that the
            // archive assert expects.
            foreach (string key in settings.Keys)
                site[key] = settings[key];
            site.ApplicationName = "Shop";
            site.Save();

            CBackupConfigurator configurator = new CBackupConfigurator();
            configurator.Configuration.SqlBackupFolder = m_Folder + "/Sql/";
            configurator.Configuration.DataBackupFolder = m_Folder + "/Data/";
            // The first run falls three seconds from now, well inside the one-minute wait below.
            configurator.Configuration.Schedulation.StartTime = DateTime.Now.AddSeconds(3);
            configurator.Configuration.Schedulation.IntervalMinutes = 0;
            configurator.Save();

            ProcessStartInfo start = new ProcessStartInfo("mono", Path.Combine(m_Folder, "App", "Bin", "PortalBuilder.BackupService.exe"));
            start.UseShellExecute = false;
            // Redirected input lets the test stop the service by writing an empty line once the
            // run is done.
            start.RedirectStandardInput = true;
            using (Process service = Process.Start(start))
            {
                Stopwatch wait = Stopwatch.StartNew();
                // Start makes the backup folders; the run ends with the copy of the storage folder.
                while (!(Directory.Exists(m_Folder + "/Data") && Directory.GetFiles(m_Folder + "/Data", "*", SearchOption.AllDirectories).Any()) && wait.Elapsed < TimeSpan.FromMinutes(1))
                    Thread.Sleep(200);
                // The loop ends as soon as the first data file shows up, so this pause leaves time
                // for the rest of the copy before the stop.
                Thread.Sleep(500);
                service.StandardInput.WriteLine();
                Assert.True(service.WaitForExit(20000));
            }
            Assert.Equal("stored", File.ReadAllText(Directory.GetFiles(m_Folder + "/Data", "7.txt", SearchOption.AllDirectories).Single()));
            string archive = Directory.GetFiles(m_Folder + "/Sql", "Shop_*.SqlBackup").Single();
            // The Sql folder must end with just the one archive and no working folder left beside
            // it.
            Assert.Empty(Directory.GetDirectories(m_Folder + "/Sql"));

            string restored = model.Name + "r";
            string folder = Path.Combine(m_Folder, "Restore");
            // The archive is unzipped into Restore, which RestoreData reads from below.
            obleRix.ZipLib.ZipUtil.ExtractFolder(archive, folder, null);
            CSqlBackup backup = new CSqlBackup();
            List<string> progress = new List<string>();
            backup.RestoreProgress += (sender, e) => progress.Add(e.Message);
            // The connection goes to the existing portal database; the restore then targets a new
            // name made by appending r, which the final query reads.
            backup.ConnectWithDatabase(settings.SQLServer, model.Name, SqlAuthenticationType.SqlAuthentication, settings.SQLUserName, settings.SQLPassword);
            backup.CreateNewDatabase(restored);
            backup.RestoreData(folder, false);
            backup.Close();
            // Only the last progress message is asserted; the earlier ones are gathered but not
            // checked.
            Assert.Equal("Restore completed sucessfully!", progress.Last());
            Assert.Equal("Editors", PortalSite.Execute(restored, "SELECT Name FROM tblRole WHERE ID = @p0", 7));
        }
    }
}
