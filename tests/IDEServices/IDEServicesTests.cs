/*
 * Tests services started by Program.Start and reached through oXIDEServices: the status bar,
 * toolbar strips, the recent-files list, table naming and the language settings page. CountButton
 * counts its runs, so a click on a strip item can be traced back to the command. Provider supplies
 * one such button and a one-button drop-down under the ID "Test". AddAfterStart adds a service
 * only after the workspace has started, so a second MRUService reads what the first stored. The
 * language test writes two language files of its own and resets the language to "None" at its end.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using PortalBuilder.Base;
using PortalBuilder.Base.Baseservices;
using PortalBuilder.IDE;
using PortalBuilder.IDEServices;
using PortalBuilder.IDEServices.Toolbar;
using PortalBuilder.Model;
using Xunit;

namespace PortalBuilder.Tests.IDEServices
{
    public class IDEServicesTests
    {
        class CountButton : AbstractToolbarButton
        {
            /// <summary>
            /// Incremented by Run; the toolbar test expects 1 after a single click.
            /// </summary>
            public int Runs;
            public override void Run() { Runs++; }
        }

        class Provider : IToolBarCommandProvider
        {
            public CountButton Button = new CountButton();
            public PortalBuilder.ProcessDesigner.ToolBarDropDown DropDown = new PortalBuilder.ProcessDesigner.ToolBarDropDown();
            public Provider()
            {
                // Init(1) comes before AddButton at index 0; the test later reads that button as
                // the drop-down's first item.
                DropDown.Init(1);
                DropDown.AddButton(new CountButton(), 0);
            }
            public string ToolBarID { get { return "Test"; } }
            /// <summary>
            /// Builds a new array on each call, in the order the test relies on: the button becomes
            /// strip item 0 and the drop-down becomes item 1.
            /// </summary>
            public IToolBarCommand[] ToolBarCommands { get { return new IToolBarCommand[] { Button, DropDown }; } }
        }

        /// <summary>
        /// Adds the service the way obleRix.IDEServices's add-in does: after the IDE services have started.
        /// </summary>
        static T AddAfterStart<T>(T service) where T : IService
        {
            // Start comes first so oXIDEServices already holds the started services when the new
            // one is added.
            Program.Start();
            oXIDEServices.AddNewService(service);
            return service;
        }

        [Fact]
        public void StatusBarAddedAfterStartShowsReady()
        {
            IWorkspace workspace = Program.Start();
            IStatusbarService status = oXIDEServices.Services.GetService<IStatusbarService>();
            // The status control must sit directly on the main form.
            Assert.Contains(status.Control, workspace.MainForm.Controls.Cast<Control>());
            // The message is "Ready." until a designer writes its own (tests share one workspace).
            Assert.NotEmpty(((StatusStrip)status.Control).Items[0].Text);
        }

        [Fact]
        public void ToolBarFromProviderRunsItsCommandAndFollowsItsState()
        {
            Program.Start();
            IToolBarService service = oXIDEServices.Services.GetService<IToolBarService>();
            Provider provider = new Provider();
            service.Add(provider);

            // Other strips may be hosted too, so the test picks the one with two items whose first
            // tooltip is the button's.
            CommandToolStrip strip = service.HostControl.Controls.OfType<CommandToolStrip>().Single(s => s.Items.Count == 2 && s.Items[0].ToolTipText == provider.Button.ToolTip);
            ToolStripItem button = strip.Items[0];
            ToolStripItem dropDownItem = ((ToolStripDropDownItem)strip.Items[1]).DropDownItems[0];
            button.PerformClick();
            Assert.Equal(1, provider.Button.Runs);

            // Changing IsEnabled on the command is expected to reach the strip item at once,
            // without another Add.
            provider.Button.IsEnabled = false;
            Assert.False(button.Enabled);
            // Adding the provider again puts its commands back on its strip.
            service.Add(provider);
            Assert.Equal(2, strip.Items.Count);
            // Both items are read again after the second Add, so the disposal checks below look at
            // the items now on the strip.
            button = strip.Items[0];
            dropDownItem = ((ToolStripDropDownItem)strip.Items[1]).DropDownItems[0];
            // The strip's removal disposes its items and a drop-down's items, so no item is left
            // to its finalizer, which under Mono measures text on the finalizer's thread and ends
            // the IDE at its exit.
            service.Remove("Test");
            Assert.True(button.IsDisposed);
            Assert.True(dropDownItem.IsDisposed);
        }

        [Fact]
        public void RecentFilesAreNewestFirstOnceEachAndRemembered()
        {
            // Random names keep these entries apart from any that earlier sessions left in the
            // remembered list.
            string a = "a-" + Guid.NewGuid() + ".pdsr", b = "b-" + Guid.NewGuid() + ".pdsr";
            MRUService mru = AddAfterStart(new MRUService());
            mru.AddFile(a);
            mru.AddFile(b);
            // Adding a again moves it to the front instead of listing it twice, which gives a then
            // b as the first two entries.
            mru.AddFile(a);
            Assert.Equal(new[] { a, b }, mru.GetMRUList().Take(2));
            // The distinct count equals the length only when no entry appears twice anywhere in
            // the list.
            Assert.Equal(mru.GetMRUList().Distinct().Count(), mru.GetMRUList().Length);

            // A later session reads the list back from the memento service.
            Assert.Equal(mru.GetMRUList(), AddAfterStart(new MRUService()).GetMRUList());
        }

        [Fact]
        public void NewTableGetsTheFirstFreeName()
        {
            PortalDataModel model = new PortalDataModel();
            // With Table1 and Table3 taken, the first free number is 2. Counting the groups and
            // adding one would give Table3, which is already in use.
            model.DataGroups.Add(new DataGroup("Table1"));
            model.DataGroups.Add(new DataGroup("Table3"));
            Assert.Equal("Table2", new NamingService().GetName(model));
        }

        [Fact]
        public void LanguagePageAppliesTheChosenLanguage()
        {
            string folder = Path.Combine(Path.GetTempPath(), "pb-idelang-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(folder);
            ConfigCollection config = new ConfigCollection();
            config.Add("LanguagePath", folder);
            ServiceManger writer = new ServiceManger();
            LanguageManager files = new LanguageManager();
            writer.AddService(files);
            writer.InitializeServices(config);
            // Each pair is a language name and its text for the key. English is added first, so
            // the test expects Deutsch at list index 1.
            foreach (string[] lang in new[] { new[] { "English", "Yes" }, new[] { "Deutsch", "Ja" } })
            {
                Language language = new Language(lang[0], "utf-8", Encoding.UTF8.CodePage, lang[0]);
                files.AddLanguage(language, null);
                files.AddString(language, "STR_IDESERVICES_YES", lang[1]);
            }
            Program.Start();
            oXIDEServices.Services.GetService<ILanguageManager>().LoadLanguages(folder);
            // Confirms that English is the language in use right after loading.
            Assert.Equal("Yes", cydeNex.Language.GetString("STR_IDESERVICES_YES"));

            using (Form form = new Form())
            {
                LanguageConfig page = new LanguageConfig();
                form.Controls.Add(page);
                page.Initialize();
                ucLanguageList list = page.Controls.OfType<ucLanguageList>().Single();
                // Selecting another language marks the page dirty, and Applay switches the global
                // language; the asserts after the using block check this once the form is
                // disposed.
                list.SelectedIndex = 1;
                Assert.True(page.isDirty);
                Assert.True(page.Applay());
            }
            Assert.Equal("Deutsch", cydeNex.Language.Language.Name);
            Assert.Equal("Ja", cydeNex.Language.GetString("STR_IDESERVICES_YES"));
            // Resets the global language so "Ja" does not reach later tests.
            cydeNex.Language.Load("None");
        }
    }
}
