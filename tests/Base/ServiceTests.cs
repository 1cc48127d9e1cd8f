/*
 * Checks the service manager and the language services. The first test shows services initialised
 * by InitializeServices and found by interface, Type or name. It also shows that a service added
 * after initialisation is initialised at once. The second test writes a language and a string
 * through one manager, then reads them back with a second manager whose LanguageService picks the
 * default language from the folder.
 */
using System;
using System.IO;
using System.Text;
using PortalBuilder.Base;
using PortalBuilder.Base.Baseservices;
using Xunit;

namespace PortalBuilder.Tests.Base
{
    public class ServiceTests
    {
        [Fact]
        public void ServicesAreInitialisedAndFoundByType()
        {
            ServiceManger manager = new ServiceManger();
            MenuService menus = new MenuService();
            manager.AddService(menus);
            // Null configuration is accepted here, and MenuFactory being set afterwards shows that
            // MenuService went through its initialisation.
            manager.InitializeServices(null);

            Assert.Same(menus, manager.GetService<IMenuService>());
            Assert.Same(menus, manager.GetService(typeof(IMenuService)));
            Assert.NotNull(menus.MenuFactory);

            // A service added once the manager runs is initialised at once.
            LanguageManager languages = new LanguageManager();
            manager.AddService(languages);
            Assert.True(languages.IsInitalized);
            // The string key here matches the class name.
            Assert.Same(languages, manager.GetService("LanguageManager"));
        }

        [Fact]
        public void LanguageStringsLoadFromTheLanguageFolder()
        {
            // A GUID-named temp folder with a closing separator added; the writer gets the path in
            // that form, while the reader later gets it without the separator.
            string folder = Path.Combine(Path.GetTempPath(), "pb-lang-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(folder);
            ConfigCollection config = new ConfigCollection();
            config.Add("LanguagePath", folder);
            config.Add("DefaultLanguage", "English");

            // The folder is written through the manager, as the translator writes it.
            ServiceManger writer = new ServiceManger();
            LanguageManager manager = new LanguageManager();
            writer.AddService(manager);
            writer.InitializeServices(config);
            Language english = new Language("English", "utf-8", Encoding.UTF8.CodePage, "English");
            manager.AddLanguage(english, null);
            manager.AddString(english, "STR_OK", "Okay");
            // The second AddString for STR_OK replaces the first, since the reader below expects
            // "OK", not "Okay".
            manager.AddString(english, "STR_OK", "OK");

            ServiceManger reader = new ServiceManger();
            // The reader has its own LanguageManager instance, so the strings it finds come from
            // the folder on disk and not from the writer's objects.
            reader.AddService(new LanguageManager());
            LanguageService service = new LanguageService();
            reader.AddService(service);
            // The reader is given the folder without its closing separator, as a folder picker gives it.
            config["LanguagePath"] = folder.TrimEnd(Path.DirectorySeparatorChar);
            reader.InitializeServices(config);

            Assert.Equal("English", service.Language.Name);
            Assert.Equal("OK", service.GetString("STR_OK"));
            // An unknown key comes back unchanged, as the key itself.
            Assert.Equal("STR_UNKNOWN", service.GetString("STR_UNKNOWN"));
        }
    }
}
