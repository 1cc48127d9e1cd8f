using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using obleRix.IDETranslator;
using obleRix.StartupPage;
using PortalBuilder.Base;
using PortalBuilder.IDE;
using PortalBuilder.IDEServices;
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
            foreach (ToolStripMenuItem item in items.OfType<ToolStripMenuItem>())
            {
                if (((IMenuCommand)item).Path == path)
                    return item;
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
            workspace.CloseAllWindowContents();
            MenuStrip menu = oXIDEServices.Services.GetService<IMenuService>().BuildMainMenu("PortalBuider\\MainMenu\\");
            ToolStripMenuItem undo = Find(menu.Items, "PortalBuider\\MainMenu\\Edit\\Undo\\");

            // The Edit menu tells its items it opens, as it does when the user opens it.
            ((IMenuCommand)undo).OnParentPopup();

            Assert.Null(workspace.ActivWindow);
            Assert.False(undo.Enabled);
            Assert.Null(tellaRio.Factory.ExecudeCommand("Undo", null));
        }

        [Fact]
        public void StartPageOpensFromItsCommand()
        {
            IWorkspace workspace = Shell();
            tellaRio.Factory.ExecudeCommand("IDE\\StartupPage\\Show\\", null);
            tellaRio.Factory.ExecudeCommand("IDE\\Startup\\ShowStartupPage\\", null);

            StartupPageWindow page = workspace.WindowContents.OfType<StartupPageWindow>().Single();
            Assert.Same(page, workspace.ActivWindow.WindowContent);
            Assert.Equal("Startup page", page.WorkspaceWindow.Title);
        }

        [Fact]
        public void TranslatorSavesAnEditedStringToTheLanguageFile()
        {
            // A copy of the IDE's language folder, as the translator's folder picker would give it.
            string shipped = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "059_IDEMain", "Language", "PortalBuilder");
            string folder = Path.Combine(Path.GetTempPath(), "pb-lang-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            foreach (string file in Directory.GetFiles(shipped, "*.xml"))
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
            ConfigCollection config = new ConfigCollection();
            config.Add("LanguagePath", folder);
            oXLanguageServices.Config = config;

            ucLanguageDesigner translator = new ucLanguageDesigner();
            DataGridView grid = translator.Controls.OfType<DataGridView>().Single();
            DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == "STR_UNDO");
            Assert.Equal("English", grid.Columns[1].HeaderText);
            Assert.Equal("Undo", row.Cells[1].FormattedValue);
            row.Cells[1].Value = "Take back";

            Assert.True(translator.Save());
            XmlDocument doc = new XmlDocument();
            doc.Load(Path.Combine(folder, "English.xml"));
            Assert.Equal("Take back", doc.SelectSingleNode("/strings/string[@ID='STR_UNDO']").InnerText);
            Assert.Equal("Redo", doc.SelectSingleNode("/strings/string[@ID='STR_Redo']").InnerText);
        }
    }
}
