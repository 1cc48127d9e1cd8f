/*
 * Tests add-in loading from start to finish. The assembly attribute marks this test assembly as an
 * add-in, and its BildItems registers AddinBuiltCommand under a path. The first test writes a
 * manifest that imports a copy of this assembly, then reads and builds it through the shared
 * manager. Running the registered command then shows that the build reached BildItems, and a
 * second manifest naming an absent assembly checks the error the build raises. The second test
 * starts the IDE and throws from a paint handler, checking that no exception dialog comes up and
 * the main window stays visible.
 */
using System;
using System.IO;
using System.Windows.Forms;
using PortalBuilder.Base;
using Xunit;

[assembly: PortalBuilder.Tests.Base.TestAddin]

namespace PortalBuilder.Tests.Base
{
    /// <summary>
    /// The add-in this test assembly carries: building it registers a command, as real add-ins do.
    /// </summary>
    public class TestAddin : AddinAttribute
    {
        /// <summary>
        /// The manager calls this when it builds the add-in. The test later runs Tests.AddinBuilt
        /// and expects "built", which can only happen if this registration ran.
        /// </summary>
        public override void BildItems()
        {
            tellaRio.Factory.AddCommand("Tests.AddinBuilt", typeof(AddinBuiltCommand));
        }
    }

    public class AddinBuiltCommand : AbstractCommand
    {
        public override object Run()
        {
            return "built";
        }
    }

    public class AddinTests
    {
        /// <summary>
        /// Writes a Test.pbaddin manifest into the folder, creating the folder if needed, whose
        /// Runtime imports the given assembly file name. It returns the folder so the caller can
        /// use it as the manager's AddinPath, and the manifest's Name "Test" is what the test reads
        /// back.
        /// </summary>
        static string Manifest(string folder, string assembly)
        {
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "Test.pbaddin"),
                "<AddIn Name=\"Test\" Author=\"Tests\" Version=\"1.0\" Description=\"Test add-in\">" +
                "<Runtime><Import assembly=\"" + assembly + "\"/></Runtime></AddIn>");
            return folder;
        }

        [Fact]
        public void ManifestIsReadAndItsAddinBuilt()
        {
            // A fresh folder named by a GUID in "N" form, 32 hex digits without dashes, so
            // manifests from earlier runs are not read.
            string folder = Path.Combine(Path.GetTempPath(), "pb-addins-" + Guid.NewGuid().ToString("N"));
            Manifest(folder, "PortalBuilder.Tests.dll");
            // The manifest names the assembly by file name only, so the test assembly is copied
            // beside it.
            File.Copy(typeof(TestAddin).Assembly.Location, Path.Combine(folder, "PortalBuilder.Tests.dll"));

            // Manager is a shared static instance, so its list is cleared first; add-ins left from
            // other tests would otherwise shift which one is Addins[0].
            IPortalAddinManager manager = PortalAddingManager.Manager;
            manager.Addins.Clear();
            manager.AddinPath = folder;
            manager.ReadAddins();
            Assert.Equal("Test", ((PixelAddin)manager.Addins[0]).Name);
            // Building runs TestAddin.BildItems, which is what makes the command checked below
            // exist.
            manager.BuildAddins();

            Assert.Equal("built", tellaRio.Factory.ExecudeCommand("Tests.AddinBuilt", null));

            // A manifest naming an assembly that is not there stops the build with the loader's error.
            string missing = Manifest(Path.Combine(folder, "missing"), "Missing.dll");
            // Cleared again so the second read holds only the manifest whose import is missing.
            manager.Addins.Clear();
            manager.AddinPath = missing;
            manager.ReadAddins();
            // The test expects a plain Exception whose message holds both the add-in's name and
            // the loader's exception type name.
            Exception error = Assert.Throws<Exception>(() => manager.BuildAddins());
            Assert.Contains("Error loading addin:Test", error.Message);
            Assert.Contains("FileNotFoundException", error.Message);
        }

        [Fact]
        public void AnExceptionInAWindowsEventLeavesTheIDEOpen()
        {
            // Program.Start returns the IDE workspace, whose main form is checked at the end.
            PortalBuilder.IDE.IWorkspace workspace = Program.Start();
            using (Form form = new Form())
            {
                bool thrown = false;
                form.Paint += delegate
                {
                    if (thrown)
                        return;
                    // The flag makes the handler throw only once, and it is also the stop
                    // condition of the DoEvents loop below.
                    thrown = true;
                    throw new InvalidOperationException("thrown in a paint handler");
                };
                // No exception dialog is shown, and the IDE's window stays.
                Assert.False(UI.Modal<ThreadExceptionDialog>(() =>
                {
                    form.Show();
                    // Messages are pumped until the handler has thrown or 10 seconds pass, so a
                    // Paint that never arrives cannot hang the test; one more DoEvents pumps
                    // anything posted after the throw.
                    DateTime end = DateTime.Now.AddSeconds(10);
                    while (!thrown && DateTime.Now < end)
                        Application.DoEvents();
                    Application.DoEvents();
                }, dialog => { }));
                Assert.True(thrown);
            }
            Assert.True(workspace.MainForm.Visible);
        }
    }
}
