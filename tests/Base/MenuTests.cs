/*
 * Checks that MenuService builds a menu strip from oXMenuItem attributes on command classes. Each
 * attribute gives a path and an index, and items sharing a parent path are ordered by that index.
 * The test also finds a command again by its full path.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using PortalBuilder.Base;
using PortalBuilder.Base.Baseservices;
using Xunit;

namespace PortalBuilder.Tests.Base
{
    /// <summary>
    /// Base for the test menu commands: it only sets the shown text that the assertions compare,
    /// and its Run does nothing.
    /// </summary>
    public abstract class TestMenu : AbstractMenuCommand
    {
        protected TestMenu(string text)
        {
            Text = text;
        }

        public override object Run()
        {
            return null;
        }
    }

    /// <summary>
    /// File has index 2 and Edit has index 1, so Edit is expected first although File is declared
    /// first; Open and New repeat this one level down under File.
    /// </summary>
    [oXMenuItem("Tests\\Main\\File\\", 2)]
    public class FileTestMenu : TestMenu { public FileTestMenu() : base("File") { } }

    [oXMenuItem("Tests\\Main\\Edit\\", 1)]
    public class EditTestMenu : TestMenu { public EditTestMenu() : base("Edit") { } }

    [oXMenuItem("Tests\\Main\\File\\Open\\", 2)]
    public class OpenTestMenu : TestMenu { public OpenTestMenu() : base("Open") { } }

    [oXMenuItem("Tests\\Main\\File\\New\\", 1)]
    public class NewTestMenu : TestMenu { public NewTestMenu() : base("New") { } }

    public class MenuTests
    {
        [Fact]
        public void MenuTreeIsBuiltFromAttributesInIndexOrder()
        {
            MenuService menus = new MenuService();
            menus.InitilizeService(null);
            menus.AddMenuCommand(typeof(FileTestMenu).Assembly);

            // Items directly under Tests\Main become the strip's top items, and deeper paths
            // become their drop-down items.
            MenuStrip strip = menus.BuildMainMenu("Tests\\Main");

            Assert.Equal(new[] { "Edit", "File" }, strip.Items.Cast<ToolStripItem>().Select(i => i.Text));
            ToolStripMenuItem file = (ToolStripMenuItem)strip.Items[1];
            Assert.Equal(new[] { "New", "Open" }, file.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
            Assert.IsType<OpenTestMenu>(menus.FindMenuCommandByPath("Tests\\Main\\File\\Open\\"));
        }
    }
}
