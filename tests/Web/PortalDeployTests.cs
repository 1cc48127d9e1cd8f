/*
 * Tests deploying a portal to a web application started locally in a temporary folder. One test
 * calls the upload service directly as a plain user and as an administrator; the other builds a
 * portal, opens the Tools menu's deploy dialog, and then has the site generate and serve the
 * portal's pages. StartEmptySite writes the accounts file and starts the site on the fixed port,
 * and Dispose stops it after each test. Deploy fills the dialog, applies it, answers the outcome
 * box with a timer, and pumps messages until the upload has finished.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using obleRix.Workspace;
using PortalBuilder.Base;
using PortalBuilder.IDE;
using PortalBuilder.Model;
using PortalBuilder.PortalManager;
using PortalBuilder.UploadWebService;
using obleRix.ZipLib;
using Xunit;
using static PortalBuilder.Tests.DataModel.DataModelDesignerTests;
using static PortalBuilder.Tests.Layout.LayoutAndNavigationTests;
using static PortalBuilder.Tests.Pages.PageDesignerTests;

namespace PortalBuilder.Tests.Web
{
    /// <summary>
    /// The IDE's deploy sends a portal to the upload service of an empty web application.
    /// </summary>
    public class PortalDeployTests : IDisposable
    {
        /// <summary>
        /// Deploy's host address and the service URL both use this port.
        /// </summary>
        const int Port = 8095;
        /// <summary>
        /// xunit makes a new instance for each test, so each test gets a folder of its own.
        /// </summary>
        readonly string m_Folder = Path.Combine(Path.GetTempPath(), "pb-deploy-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            // Stops the site that StartEmptySite started in this folder.
            PortalSite.Site(m_Folder, "stop");
        }

        // Fills the deploy dialog and applies it. The upload runs on a thread of its own, and its
        // end shows the outcome in a message box, from the upload's thread when it failed; the
        // box is answered. Returns whether the upload succeeded.
        static bool Deploy(WorkspaceDialog dialog, string password)
        {
            Field<TextBox>(dialog.DialogContent, "txtHostAddres").Text = "http://127.0.0.1:" + Port + "/";
            Field<TextBox>(dialog.DialogContent, "txtUser").Text = "portalAdmin";
            Field<TextBox>(dialog.DialogContent, "txtPass").Text = password;
            // box holds the first outcome box seen, so the timer answers only one box per call.
            Form box = null;
            System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer();
            answer.Interval = 200;
            answer.Tick += delegate
            {
                // The deploy dialog is itself modal, so it is excluded; the last matching open
                // form is the most recently opened one.
                Form shown = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal && !(f is WorkspaceDialog));
                if (box != null || shown == null)
                    return;
                box = shown;
                // BeginInvoke queues the answer on the box's own thread, which matters when the
                // upload's thread showed it; setting DialogResult ends the modal box.
                box.BeginInvoke(new MethodInvoker(() => box.DialogResult = DialogResult.OK));
            };
            answer.Start();
            dialog.PreformClick(WorkspaceDialogButtons.Apply);
            Stopwatch wait = Stopwatch.StartNew();
            // Both conditions must hold before the wait ends: the box can be answered before the
            // upload thread field is cleared. DoEvents keeps the dialog's and the timer's messages
            // running, and the wait gives up after two minutes.
            while ((box == null || Field<Thread>(dialog.DialogContent, "m_UploadThread") != null) && wait.Elapsed < TimeSpan.FromMinutes(2))
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            answer.Dispose();
            // If no box appeared within the two minutes, the test fails here.
            Assert.NotNull(box);
            return Field<bool>(dialog.DialogContent, "m_UplaodSucess");
        }

        // An empty web application whose upload service knows one administrator.
        void StartEmptySite()
        {
            Directory.CreateDirectory(Path.Combine(m_Folder, "Bin"));
            // Only portalAdmin is in the Portal Administrators group; clerk is only in Users,
            // which is what the refusal below depends on.
            File.WriteAllText(Path.Combine(m_Folder, "Bin", "WindowsAccounts.xml"),
                "<Accounts><Account Name=\"portalAdmin\" Password=\"secret\" Groups=\"Users;Portal Administrators\" />"
                + "<Account Name=\"clerk\" Password=\"secret\" Groups=\"Users\" /></Accounts>");
            PortalSite.Site(m_Folder, "start", Port.ToString());
        }

        [Fact]
        public void UploadServiceTakesAPortalInOneMessageOnlyFromAnAdministratorAndStoresFiles()
        {
            StartEmptySite();
            string source = Path.Combine(m_Folder, "source");
            Directory.CreateDirectory(source);
            File.WriteAllText(Path.Combine(source, "Shop.pdsr"), "<Portal />");
            // The whole portal is zipped so that it goes to the service as one byte array.
            ZipUtil.CommpresFolder(source, m_Folder + "/Shop.zip", null);
            byte[] portal = File.ReadAllBytes(m_Folder + "/Shop.zip");
            UploadWSClient service = new UploadWSClient();
            service.Url = "http://127.0.0.1:" + Port + "/UploadWS.asmx";

            // A user outside the administrators' group is refused.
            service.UserHeader = new UserHeader("clerk", "secret");
            WServiceReturn<bool> refused = service.UploadPortal(portal, "Shop");
            Assert.False(refused.Sucess);
            Assert.Contains("Portal Administrators", refused.Exception);
            Assert.False(File.Exists(Path.Combine(m_Folder, "Portal", "Shop.pdsr")));
            // A plain user's raw Upload throws, and the empty StorageStuff check confirms nothing
            // was stored.
            Assert.ThrowsAny<Exception>(() => service.Upload(new byte[] { 9 }));
            Assert.Empty(Directory.GetFiles(Path.Combine(m_Folder, "StorageStuff")));

            service.UserHeader = new UserHeader("portalAdmin", "secret");
            Assert.True(service.UploadPortal(portal, "Shop").Sucess);
            Assert.Equal("<Portal />", File.ReadAllText(Path.Combine(m_Folder, "Portal", "Shop.pdsr")));
            // The site's configured application name follows the name sent with the upload.
            Assert.Equal("Shop", PortalConfig.Read(m_Folder).ApplicationName);

            Assert.True(service.Upload(new byte[] { 1, 2, 3 }));
            // Single also asserts that exactly one .bin file was stored.
            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(Directory.GetFiles(Path.Combine(m_Folder, "StorageStuff"), "*.bin").Single()));
        }

        [Fact]
        public void PortalIsDeployedFromTheToolsMenuAndTheWebApplicationGeneratesItsPages()
        {
            StartEmptySite();
            IPortalManager manager = NewPortal();
            // Orders has the default columns plus a String column named Item.
            DataGroup orders = Group("Orders", DataGroup.CreateDefaultColumns().Cast<DGColumn>().Concat(new[] { new DGColumn("Item", "String") }).ToArray());
            manager.AddDataGroup(orders);
            IPortalPage page = Generate("IDE\\Pages\\PortalInsertPage\\NewByTemplate\\", orders);
            // The portal is saved before the deploy dialog opens.
            Assert.Equal(true, tellaRio.Factory.ExecudeCommand("SavePortal", null));
            string name = manager.PortalDescriptor.Name;

            bool deployed = false;
            // Modal returns false if the dialog never showed. Both deploys run inside the same
            // open dialog, and Modal closes it afterwards if it is still unanswered.
            Assert.True(UI.Modal<WorkspaceDialog>(() => Menu(@"PortalBuider\MainMenu\Tools\PortalDeploy\").Run(), dialog =>
            {
                // A wrong password is refused by the service, and the dialog stays open.
                Assert.False(Deploy(dialog, "wrong"));
                Assert.False(File.Exists(Path.Combine(m_Folder, "Portal", name + ".pdsr")));
                deployed = Deploy(dialog, "secret");
            }));
            Assert.True(deployed);
            Assert.True(File.Exists(Path.Combine(m_Folder, "Portal", name + ".pdsr")));
            PortalConfig config = PortalConfig.Read(m_Folder);
            Assert.Equal(name + ".pdsr", config.PortalDescriptorName);
            Assert.True(config.NewPortal);

            // After its restart the application generates the pages (behind the licence check,
            // through the test handler) and serves them.
            Browser visitor = new Browser(Port);
            Assert.Equal("DONE", PortalSite.Setup(m_Folder, visitor, 20));
            visitor.Get("Main.aspx");
            visitor.Get(page.UMID + ".umid");
            // Requesting the page by its UMID ends at the generated page's .aspx address.
            Assert.Equal("/Pages/" + page.PageName + ".aspx", visitor.Address);
        }
    }
}
