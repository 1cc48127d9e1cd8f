/*
 * Tests the portal installer in two ways. One test runs its executable under mono and checks that
 * the process exits once its window is closed. The other drives the frmInstaller wizard in-process
 * page by page, then reads back the PortalConfig written to the install folder and the metabase
 * entry created for the virtual directory. Each test instance gets its own temporary folder as the
 * install target, which Dispose removes. Wizard controls are looked up by member name through
 * Field, and the pages are addressed by index.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Reflection;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using IISMetabase;
using PortalBuilder.PortalInstaler;
using PortalBuilder.Tests.Web;
using Xunit;
using static PortalBuilder.Tests.DataModel.DataModelDesignerTests;

namespace PortalBuilder.Tests.Installer
{
    /// <summary>
    /// The installer's wizard in its window, against the IIS metabase and aspnet_regiis
    /// stand-ins (stubs/IISMetabase, stubs/aspnet_regiis).
    /// </summary>
    public class InstallerTests : IDisposable
    {
        /// <summary>
        /// The GUID in N format makes the folder unique per test instance.
        /// </summary>
        readonly string m_Folder = Path.Combine(Path.GetTempPath(), "pb-install-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            // Checked first because the process test never creates the folder.
            if (Directory.Exists(m_Folder))
                Directory.Delete(m_Folder, true);
        }

        [Fact]
        public void InstallerProgramEndsWhenItsWindowCloses()
        {
            ProcessStartInfo info = new ProcessStartInfo("mono", "obleRix.PortalInstaler.exe") { WorkingDirectory = Path.Combine(PortalSite.Root, "bin"), UseShellExecute = false };
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process program = Process.Start(info))
            {
                try
                {
                    // Polls every 500 ms for up to 120 tries; an empty result means no window with
                    // the exact title has appeared yet.
                    string window = "";
                    for (int i = 0; i < 120 && window == ""; i++)
                    {
                        Thread.Sleep(500);
                        window = UI.Xdotool("search --name \"^Portal Installer$\"");
                    }
                    Assert.NotEqual("", window);
                    // If several windows match, the first id in the newline-separated output is
                    // the one closed.
                    UI.Close(long.Parse(window.Split('\n')[0]));
                    Assert.True(program.WaitForExit(30000));
                }
                finally
                {
                    if (!program.HasExited)
                        program.Kill();
                }
            }
        }

        [Fact]
        public void WizardStopsOnMissingValuesAndCommitsEveryPageIntoTheSettingsAndTheMetabase()
        {
            // The machine's framework folder, which the installer's start takes from its setting.
            Registry.LocalMachine.CreateSubKey(@"Software\Microsoft\.NetFramework").SetValue("InstallRoot", Path.Combine(PortalSite.Root, "bin", "Framework"));
            Directory.CreateDirectory(m_Folder);
            // Twelve characters: pb plus ten hex digits from a fresh GUID, so runs do not collide
            // on the same virtual directory.
            string virtualDirectory = "pb" + Guid.NewGuid().ToString("N").Substring(0, 10);
            // The wizard's end exits the application, which asks every open window in turn to
            // close and stops at the first that refuses: a window of the test's, put first in
            // the application's list, refuses, so the IDE's windows are left alone.
            Form guard = new Form();
            // Only closes caused by Application.Exit are cancelled, so guard can still be closed
            // and disposed normally.
            guard.FormClosing += (sender, e) => e.Cancel = e.CloseReason == CloseReason.ApplicationExitCall;
            guard.Show();
            // Application.OpenForms offers no way to reorder its forms, so the non-public
            // InnerList it inherits from ReadOnlyCollectionBase is taken by reflection and guard
            // is moved to index 0.
            ArrayList forms = (ArrayList)typeof(ReadOnlyCollectionBase).GetProperty("InnerList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Application.OpenForms);
            forms.Remove(guard);
            forms.Insert(0, guard);
            try
            {
                frmInstaller window = new frmInstaller();
                window.Show();
                Button next = Field<Button>(window, "btnNext");
                IInstaller installer = Field<ucInstaller>(window, "m_Installer");
                IInstalerTab[] pages = installer.Installers.ToArray();
                // Exactly these six pages, in this order, because every step below reaches a page
                // by its index.
                Assert.Equal(new[] { typeof(ucApplication), typeof(ucIISManager), typeof(ucDatabaseInstaler), typeof(ucSMTP), typeof(ucActiveDirectory), typeof(ucFinished) }, pages.Select(p => p.GetType()));

                // Application: the folder is missing, then given.
                Field<TextBox>(pages[0], "txtName").Text = "Shop";
                Field<TextBox>(pages[0], "txtPath").Text = "";
                // Next must be disabled while the folder is empty, then enabled once m_Folder is
                // typed in.
                Assert.False(next.Enabled);
                Field<TextBox>(pages[0], "txtPath").Text = m_Folder;
                next.PerformClick();

                // Web server: the virtual folder starts as the application's name; empty stops.
                TextBox folder = Field<TextBox>(pages[1], "txtVirtualDirectory");
                // pnlConfig is expected to be enabled when the web server page is reached.
                Assert.True(Field<Panel>(pages[1], "pnlConfig").Enabled);
                folder.Text = "";
                Assert.False(next.Enabled);
                folder.Text = virtualDirectory;
                Field<CheckBox>(pages[1], "chkBoxAnonymousAccess").Checked = false;
                next.PerformClick();

                // The database page is only checked to be the one shown and is passed with its
                // defaults; the DBProvider assertion below reads the value it commits.
                Assert.Same(pages[2].Control, Field<Panel>(installer, "pnlInstallTab").Controls[0]);
                next.PerformClick();

                // Mail: a password that its confirmation doesn't match stops.
                Field<TextBox>(pages[3], "txtSMTPHost").Text = "127.0.0.1";
                Field<TextBox>(pages[3], "txtSMTPHostPort").Text = "2525";
                Field<TextBox>(pages[3], "txtSMTPUser").Text = "mailer";
                Field<TextBox>(pages[3], "txtLSMTPUserPassword").Text = "secret";
                Field<TextBox>(pages[3], "txtLSMTPUserPasswordConfirm").Text = "Secret";
                // The confirmation differs only in the case of one letter and Next stays disabled,
                // so the comparison is case-sensitive.
                Assert.False(next.Enabled);
                Field<TextBox>(pages[3], "txtLSMTPUserPasswordConfirm").Text = "secret";
                next.PerformClick();

                // The Active Directory page is passed unchanged, which leaves UseLDAP false below.
                next.PerformClick();

                // The last page, which opens the installed application in the desktop's browser.
                Assert.True(installer.IsLastTab);
                Assert.True(Field<CheckBox>(pages[5], "chkStartApplication").Checked);
                // Next on the last page ends the wizard, and the window must be disposed
                // afterwards.
                next.PerformClick();
                Assert.True(window.IsDisposed);
            }
            finally
            {
                // guard is disposed whether or not the wizard steps pass.
                guard.Dispose();
            }

            PortalConfig settings = PortalConfig.Read(m_Folder);
            Assert.Equal("Shop", settings.ApplicationName);
            Assert.Equal(virtualDirectory, settings.VirtualDirectory);
            Assert.Equal(2525, settings.SMTPPort);
            Assert.Equal("mailer", settings.SMTPUser);
            Assert.Equal("SQLDBProvider", settings.DBProvider);
            Assert.False(settings.UseLDAP);

            // Host localhost and site 1, matching the AppRoot below: /LM/W3SVC/1/Root/ followed by
            // the virtual directory.
            string path = IISManager.GetIISPath("localhost", "1", virtualDirectory);
            Assert.True(IISManager.VirDirExists(path));
            DirectoryEntry application = new DirectoryEntry(path);
            Assert.Equal(m_Folder, application.Properties["Path"][0]);
            Assert.Equal("/LM/W3SVC/1/Root/" + virtualDirectory, application.Properties["AppRoot"][0]);
            // Anonymous access unticked: NT authentication only.
            Assert.Equal(4L, Convert.ToInt64(application.Properties["AuthFlags"][0]));
            object[] scriptMaps = (object[])application.Properties["ScriptMaps"].Value;
            // The .asmx map names aspnet_isapi.dll without a folder, while the .umid map carries
            // the full path under the Framework folder written to the registry above, joined with
            // a backslash.
            Assert.Contains(".asmx,aspnet_isapi.dll,1,GET,HEAD,POST,DEBUG", scriptMaps);
            Assert.Contains(".umid," + Path.Combine(PortalSite.Root, "bin", "Framework", "v2.0.50727") + "\\aspnet_isapi.dll,1,GET,HEAD,POST,DEBUG", scriptMaps);
        }
    }
}
