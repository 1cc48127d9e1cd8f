/*
 * Tests the IDE shell started by Program.Start. It covers Edit menu items against the active
 * designer, the startup page command, the texts shown in menus, a dialog and the settings tree,
 * and the translator writing to a language file. Find walks a built main menu depth-first by
 * IMenuCommand path. The tests call OnParentPopup on menu items so they update their enabled
 * state. UseLanguageFolder sets the folder the translator reads, and EditableDesigner records
 * which edit commands reached it. Since the workspace is shared, tests close their windows or
 * reset the language when they finish.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using obleRix.IDETranslator;
using obleRix.StartupPage;
using obleRix.Workspace;
using PortalBuilder.Base;
using PortalBuilder.IDE;
using PortalBuilder.IDEServices;
using PortalBuilder.PortalDialogs.UserAccount;
using PortalBuilder.Tests.DataModel;
using PortalBuilder.Tests.Web;
using Xunit;

namespace PortalBuilder.Tests.IDEShell
{
    public class IDEShellTests
    {
        static IWorkspace Shell()
        {
            return Program.Start();
        }

        static ToolStripMenuItem Find(ToolStripItemCollection items, string path)
        {
            // Only ToolStripMenuItem entries are searched, and each one is cast to IMenuCommand,
            // so every menu item in the built menu must implement it.
            foreach (ToolStripMenuItem item in items.OfType<ToolStripMenuItem>())
            {
                if (((IMenuCommand)item).Path == path)
                    return item;
                // Depth-first: a match inside an item's drop-down is returned before later
                // siblings are checked, and null means no item has the path.
                ToolStripMenuItem found = Find(item.DropDownItems, path);
                if (found != null)
                    return found;
            }
            return null;
        }

        [Fact]
        public void EditUndoIsDisabledWithoutAnActiveDesigner()
        {
            IWorkspace workspace = Shell();
            // Closing all windows leaves no active designer, which is the case this test needs.
            workspace.CloseAllWindowContents();
            MenuStrip menu = oXIDEServices.Services.GetService<IMenuService>().BuildMainMenu("PortalBuider\\MainMenu\\");
            ToolStripMenuItem undo = Find(menu.Items, "PortalBuider\\MainMenu\\Edit\\Undo\\");

            // The Edit menu tells its items it opens, as it does when the user opens it.
            ((IMenuCommand)undo).OnParentPopup();

            Assert.Null(workspace.ActivWindow);
            Assert.False(undo.Enabled);
            // With no designer, running the command yields null.
            Assert.Null(tellaRio.Factory.ExecudeCommand("Undo", null));
        }

        /// <summary>
        /// Goes two levels above the test binaries, then into the shipped language folder; the
        /// translator test copies its XML files from here.
        /// </summary>
        static readonly string ShippedLanguages = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "PortalBuilder", "Language", "PortalBuilder");

        /// <summary>The folder the translator's menu item sets before it opens the translator.</summary>
        static void UseLanguageFolder(string folder)
        {
            ConfigCollection config = new ConfigCollection();
            config.Add("LanguagePath", folder);
            oXLanguageServices.Config = config;
        }

        /// <summary>The translator designer, allowing undo and cut, which no designer in the build allows yet.</summary>
        class EditableDesigner : ucLanguageDesigner, IModelDesigner
        {
            public string Done = "";
            /// <summary>
            /// These members hide the base class's. Because the class lists IModelDesigner again,
            /// calls made through that interface map to these new members.
            /// </summary>
            public new bool AllowUndo { get { return true; } }
            public new bool Undo() { Done += "Undo "; return true; }
            public new bool AllowCut { get { return true; } }
            public new bool Cut() { Done += "Cut "; return true; }
        }

        [Fact]
        public void EditItemsRunAgainstTheActiveDesignerAsItAllows()
        {
            IWorkspace workspace = Shell();
            UseLanguageFolder(ShippedLanguages);
            EditableDesigner designer = new EditableDesigner();
            workspace.ShowWindowContent(designer);
            // Pumps messages so the shown designer becomes the active window before the menu is
            // built.
            Application.DoEvents();
            MenuStrip menu = oXIDEServices.Services.GetService<IMenuService>().BuildMainMenu("PortalBuider\\MainMenu\\");
            string[] paths = { "Undo\\", "Redo\\", "Cut\\", "Copy\\" };
            ToolStripMenuItem[] items = paths.Select(p => Find(menu.Items, "PortalBuider\\MainMenu\\Edit\\" + p)).ToArray();

            foreach (ToolStripMenuItem item in items)
            {
                ((IMenuCommand)item).OnParentPopup();
                ((IMenuCommand)item).Run();
            }

            // Undo and Cut are enabled because the designer allows them, while Redo and Copy stay
            // disabled. Done shows that Run reached the designer only for the enabled items.
            Assert.Equal(new[] { true, false, true, false }, items.Select(i => i.Enabled));
            Assert.Equal("Undo Cut ", designer.Done);
            workspace.CloseAllWindowContents();
        }

        [Fact]
        public void StartPageOpensFromItsCommand()
        {
            IWorkspace workspace = Shell();
            // A window becomes active through the message loop.
            tellaRio.Factory.ExecudeCommand("IDE\\StartupPage\\Show\\", null);
            Application.DoEvents();
            // The page is requested through two command paths, yet Single below expects one
            // startup page window.
            tellaRio.Factory.ExecudeCommand("IDE\\Startup\\ShowStartupPage\\", null);
            Application.DoEvents();

            StartupPageWindow page = workspace.WindowContents.OfType<StartupPageWindow>().Single();
            Assert.Same(page, workspace.ActivWindow.WindowContent);
            Assert.Equal("Startup page", page.WorkspaceWindow.Title);
        }

        static IEnumerable<string> Texts(TreeNodeCollection nodes)
        {
            // Lists each node's text before its children's texts, a pre-order walk of the whole
            // tree.
            return nodes.Cast<TreeNode>().SelectMany(n => new[] { n.Text }.Concat(Texts(n.Nodes)));
        }

        [Fact]
        public void NewPageMenusAccountDialogAndSettingsTreeShowTextsNotStringIDs()
        {
            // Creates the portal whose bin folder holds the language files loaded next.
            DataModelDesignerTests.NewPortal();
            // The IDE's strings, as the program reads them from its language folder.
            oXIDEServices.Services.GetService<ILanguageManager>().LoadLanguages(Path.Combine(PortalSite.Root, "bin", "Language", "PortalBuilder"));
            try
            {
                IMenuService menus = oXIDEServices.Services.GetService<IMenuService>();
                // Takes the first three submenu builders under the page designer menu and collects
                // the entries of each; six texts are expected.
                List<string> texts = ((ISubmenuBuilder)menus.FindMenuCommandByPath(@"PortalBuider\MainMenu\Designers\PageDesigner\")).BuildSubmenu(null)
                    .OfType<ISubmenuBuilder>().Take(3).SelectMany(kind => kind.BuildSubmenu(null)).Select(entry => entry.Text).ToList();
                Assert.Equal(6, texts.Count);
                DataModelDesignerTests.Dialog<UserAccountDialog>(() => tellaRio.Factory.ExecudeCommand(@"IDE\UserAccount\New\", null), (content, dialog) =>
                {
                    texts.AddRange(DataModelDesignerTests.All<Label>(dialog).Select(label => label.Text));
                    // Cancel closes the dialog without creating an account.
                    dialog.PreformClick(WorkspaceDialogButtons.Cancel);
                });
                Assert.True(UI.Modal<FormConfig>(() => menus.FindMenuCommandByPath(@"PortalBuider\MainMenu\Tools\ShowConfig\").Run(),
                    settings => texts.AddRange(Texts(DataModelDesignerTests.All<TreeView>(settings).Single().Nodes))));
                // Any text that still starts with STR_ is a key that was shown without
                // translation.
                Assert.DoesNotContain(texts, text => text.StartsWith("STR_"));
            }
            finally
            {
                // The finally block resets the language even when an assertion fails.
                cydeNex.Language.Load("None");
            }
        }

        [Fact]
        public void TranslatorSavesAnEditedStringToTheLanguageFile()
        {
            // A copy of the IDE's language folder, as the translator's folder picker would give it.
            string folder = Path.Combine(Path.GetTempPath(), "pb-lang-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // Only the XML files are copied, so the save rewrites the copy and leaves the shipped
            // files unchanged.
            foreach (string file in Directory.GetFiles(ShippedLanguages, "*.xml"))
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
            UseLanguageFolder(folder);

            ucLanguageDesigner translator = new ucLanguageDesigner();
            Shell().ShowWindowContent(translator);
            DataGridView grid = translator.Controls.OfType<DataGridView>().Single();
            // Single fails if STR_UNDO is missing or appears more than once.
            DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == "STR_UNDO");
            Assert.Equal("English", grid.Columns[1].HeaderText);
            Assert.Equal("Undo", row.Cells[1].FormattedValue);
            // The editor must show the old text "Undo" before "Take back" is entered.
            UI.EditCell(row.Cells[1], "Take back", editor => Assert.Equal("Undo", editor.Text));

            Assert.True(translator.Save());
            XmlDocument doc = new XmlDocument();
            doc.Load(Path.Combine(folder, "English.xml"));
            Assert.Equal("Take back", doc.SelectSingleNode("/strings/string[@ID='STR_UNDO']").InnerText);
            // STR_Redo was not edited, so this checks that the save writes the other strings back
            // unchanged.
            Assert.Equal("Redo", doc.SelectSingleNode("/strings/string[@ID='STR_Redo']").InnerText);
            translator.WorkspaceWindow.CloseWindow(true);
        }
    }
}
