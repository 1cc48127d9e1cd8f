/*
 * Exercises the portal-level commands run through tellaRio.Factory.ExecudeCommand: new, load,
 * close, save, save-as and import. It also covers the Ctrl+S shortcut, the prompt for unsaved
 * changes and the start page's recent list. Each test makes its portals in a fresh temporary
 * folder through NewFile. NewPortal first lets go of any portal an earlier test left open. Checks
 * go both to the live manager and to descriptor files read back through oXPortalSaver.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using obleRix.StartupPage;
using PortalBuilder.Base;
using PortalBuilder.IDE;
using PortalBuilder.IDEServices;
using PortalBuilder.Model;
using PortalBuilder.PortalManager;
using Xunit;

namespace PortalBuilder.Tests.PortalManager
{
    public class PortalCommandTests
    {
        static string NewFile(string name)
        {
            // A GUID in format N (32 hex digits, no hyphens) gives each call its own folder, so
            // portals with the same name in different tests never share files. The .pdsr
            // descriptor goes directly in it, and the portal's folder of the same name is created
            // beside it, as the first test checks.
            string folder = Path.Combine(Path.GetTempPath(), "pb-ide-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return Path.Combine(folder, name + ".pdsr");
        }

        static object Run(string command, object owner)
        {
            Program.Start();
            return tellaRio.Factory.ExecudeCommand(command, owner);
        }

        static string NewPortal(string name)
        {
            // The portal an earlier test left open is closed without asking.
            Program.Start();
            oXPortalManager.Manager.IsDirty = false;
            string file = NewFile(name);
            Assert.Equal(true, Run("NewPortal", file));
            return file;
        }

        [Fact]
        public void NewPortalIsCreatedOnDiskAndOpen()
        {
            string file = NewPortal("Shop");
            IPortalManager manager = oXPortalManager.Manager;

            Assert.True(File.Exists(file));
            Assert.True(Directory.Exists(Path.Combine(Path.GetDirectoryName(file), "Shop")));
            Assert.Equal("Shop", manager.PortalDescriptor.Name);
            Assert.All(PortalDataModel.DefaultDataGroupsList, name => Assert.NotNull(manager.Portal.DataModel.DataGroups[name]));
            Assert.Equal("PortalStartupPage", ((PortalPage)manager.Portal.PageControlModel.PortalStartupPage).PageName);
            Assert.True(File.Exists(Path.Combine(Path.GetDirectoryName(file), "Shop", "Language", "English.xml")));
            Assert.Equal(file, oXIDEServices.Services.GetService<IMRUService>().GetMRUList()[0]);
            Assert.EndsWith("Shop", oXWorkSpace.WorkSpace.Title);
        }

        [Fact]
        public void PortalOpensFromItsFileAndAMissingFileIsRefused()
        {
            string file = NewPortal("Shop");
            Run("ClosePortal", null);
            Assert.Null(oXPortalManager.Manager.Portal);

            Assert.Equal(true, Run("LoadPortal", file));
            Assert.Equal("Shop", oXPortalManager.Manager.PortalDescriptor.Name);

            // The path sits in a new, empty folder, so the file does not exist. The load returns
            // false and leaves no portal open, rather than keeping the one loaded just before.
            Assert.Equal(false, Run("LoadPortal", NewFile("Missing")));
            Assert.Null(oXPortalManager.Manager.Portal);
        }

        [Fact]
        public void CtrlSSavesTheChangesAndClearsTheMark()
        {
            string file = NewPortal("Shop");
            AddPage("About");
            Assert.EndsWith("*", oXWorkSpace.WorkSpace.Title);

            // The lambda is passed along with the keys as a condition that holds once the save has
            // cleared IsDirty.
            UI.PressKeys("keydown ctrl sleep 0.3 key s sleep 0.3 keyup ctrl", () => !oXPortalManager.Manager.IsDirty);

            Assert.False(oXWorkSpace.WorkSpace.Title.EndsWith("*"));
            // Reading the descriptor back through the saver shows that the page reached the disk,
            // not only the model.
            Assert.Contains(oXPortalSaver.Saver.Load(file, true).Portal.PageControlModel.Pages.Cast<IPortalPage>(), p => p.PageName == "About");
        }

        [Fact]
        public void SaveAsWritesThePortalWithItsDataUnderANewName()
        {
            NewPortal("Shop");
            string copy = NewFile("Outlet");

            Assert.Equal(true, Run("SaveAsPortal", copy));

            Assert.Equal(copy, oXPortalManager.Manager.PortalDescriptorFile);
            Assert.Equal("Outlet", oXPortalSaver.Saver.Load(copy, true).Name);
            Assert.True(File.Exists(Path.Combine(Path.GetDirectoryName(copy), "Outlet", "Language", "English.xml")));
        }

        [Fact]
        public void ImportMergesAnotherPortalIntoTheOpenOne()
        {
            string other = NewPortal("Other");
            oXPortalManager.Manager.AddDataGroup(new DataGroup("Orders"));
            Run("SavePortal", null);
            NewPortal("Shop");

            Assert.Equal(true, Run("ImportPortal", other));

            Assert.NotNull(oXPortalManager.Manager.Portal.DataModel.DataGroups["Orders"]);
            // Both portals were created with a startup page, so a count of two means the imported
            // page was added next to Shop's own instead of replacing it.
            Assert.Equal(2, oXPortalManager.Manager.Portal.PageControlModel.Pages.Count);
        }

        static void AddPage(string name)
        {
            PortalPage page = new PortalPage();
            page.PageName = name;
            oXPortalManager.Manager.AddPage(page);
        }

        static bool Answer(DialogResult answer, Func<object> run)
        {
            object result = null;
            // The handler sets the modal box's DialogResult, which closes it with that answer.
            // result is assigned only when run returns, after the box has closed, and is cast to
            // bool because both the close command and Exit return one.
            Assert.True(UI.Modal<Form>(() => result = run(), box => box.DialogResult = answer));
            return (bool)result;
        }

        [Fact]
        public void UnsavedChangesAreAskedAboutBeforeClosingOrExiting()
        {
            string file = NewPortal("Shop");
            AddPage("About");

            // Cancel aborts both the close and Exit and keeps the changes. Yes saves before
            // closing, since About is found in the file below. No closes without saving, since
            // Contact is not.
            Assert.False(Answer(DialogResult.Cancel, () => Run("ClosePortal", null)));
            Assert.False(Answer(DialogResult.Cancel, () => oXWorkSpace.WorkSpace.Exit()));
            Assert.True(oXPortalManager.Manager.IsDirty);

            Assert.True(Answer(DialogResult.Yes, () => Run("ClosePortal", null)));
            Assert.Null(oXPortalManager.Manager.Portal);
            Assert.Equal(true, Run("LoadPortal", file));
            AddPage("Contact");
            Assert.True(Answer(DialogResult.No, () => Run("ClosePortal", null)));

            string[] pages = oXPortalSaver.Saver.Load(file, true).Portal.PageControlModel.Pages.Cast<IPortalPage>().Select(p => p.PageName).ToArray();
            Assert.Contains("About", pages);
            Assert.DoesNotContain("Contact", pages);
        }

        static System.Collections.Generic.IEnumerable<LinkLabel> Links(Control control)
        {
            // Walks the control tree depth first, yielding each LinkLabel and then the links
            // nested inside it and inside every other child.
            foreach (Control child in control.Controls)
            {
                if (child is LinkLabel)
                    yield return (LinkLabel)child;
                foreach (LinkLabel link in Links(child))
                    yield return link;
            }
        }

        [Fact]
        public void StartPageListsTheRecentPortals()
        {
            string file = NewPortal("Shop");
            Run("IDE\\StartupPage\\Show\\", null);
            // Pumps pending messages so the window opened by the command exists when it is looked
            // up.
            Application.DoEvents();
            StartupPageWindow page = oXWorkSpace.WorkSpace.WindowContents.OfType<StartupPageWindow>().Single();

            Assert.Contains(Links(page), link => link.Text == file);
        }
    }
}
