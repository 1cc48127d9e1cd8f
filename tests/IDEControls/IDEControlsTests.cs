/*
 * Exercises two IDE controls against files in fresh temp folders. The project tree test saves a
 * folder layout from one tree to an XML file, then rebuilds it in a second tree that uses the same
 * SettingsPath. The multilingual test writes a language file through its own LanguageManager and
 * loads it into the shared oXIDEServices language manager. The controls then take their text from
 * that manager.
 */
using System;
using System.IO;
using System.Text;
using PortalBuilder.Base;
using PortalBuilder.Base.Baseservices;
using PortalBuilder.IDE;
using PortalBuilder.IDEControls;
using PortalBuilder.IDEServices;
using Xunit;

namespace PortalBuilder.Tests.IDEControls
{
    public class IDEControlsTests
    {
        static string NewFolder()
        {
            // A GUID in the name gives each call its own empty folder, so no test reads another's
            // settings or language files. The trailing separator lets callers append a file name
            // directly.
            string folder = Path.Combine(Path.GetTempPath(), "pb-idecontrols-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(folder);
            return folder;
        }

        [Fact]
        public void ProjectTreePutsItemsBackIntoTheirSavedFolders()
        {
            string settings = NewFolder() + "tree.xml";
            oXTreeView tree = new oXTreeView();
            tree.SettingsPath = settings;
            tree.AddRootNode();
            // The true argument marks the node that the test later expects to be a folder, as the
            // IsDirectory assertion checks; the false on the next line is used for the plain item
            // "Home".
            oXTreeNode pages = tree.AddNode((oXTreeNode)tree.RootNode, true);
            pages.Text = "Pages";
            tree.AddNode(pages, false).Text = "Home";
            tree.SaveTreeStructure();

            // A later session rebuilds the folders from the file and places the items in them.
            oXTreeView loaded = new oXTreeView();
            loaded.SettingsPath = settings;
            loaded.AddRootNode();
            loaded.LoadTreeStructure();
            // Only the name "Home" is given, so the loaded structure must decide that it belongs
            // under Pages rather than at the root.
            loaded.AddExistentNodeToDirectory(new oXTreeNode("Home"));
            loaded.ExpandNodes();

            oXTreeNode folder = (oXTreeNode)loaded.RootNode.Nodes[0];
            Assert.True(folder.IsDirectory);
            Assert.Equal("Pages", folder.Text);
            Assert.Equal("Home", folder.Nodes[0].Text);
        }

        [Fact]
        public void MultilanguageControlsShowTheStringOfTheirKey()
        {
            string folder = NewFolder();
            ServiceManger writer = new ServiceManger();
            LanguageManager files = new LanguageManager();
            writer.AddService(files);
            ConfigCollection config = new ConfigCollection();
            config.Add("LanguagePath", folder);
            writer.InitializeServices(config);
            Language english = new Language("English", "utf-8", Encoding.UTF8.CodePage, "English");
            files.AddLanguage(english, null);
            files.AddString(english, "STR_IDECONTROLS_OK", "Accept");
            // The strings are written to the folder by the separate manager, then read into the
            // service that the controls look up.
            oXIDEServices.Services.GetService<ILanguageManager>().LoadLanguages(folder);

            // The designer code sets STR_ID before Text; the key's string stays.
            RibbonMenuButton button = new RibbonMenuButton();
            button.STR_ID = "STR_IDECONTROLS_OK";
            button.Text = "STR_IDECONTROLS_OK";
            oXMultilangGroupControl group = new oXMultilangGroupControl();
            group.STR_ID = "STR_IDECONTROLS_OK";
            group.Text = "oXMultilangGroupControl1";
            Assert.Equal("Accept", button.Text);
            Assert.Equal("Accept", group.Text);
            // Resets the global language so the "Accept" string does not reach later tests.
            cydeNex.Language.Load("None");
        }
    }
}
