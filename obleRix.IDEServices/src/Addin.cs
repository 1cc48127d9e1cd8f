/*
 * Add-in entry point. When the host builds its items, it registers the status bar, naming,
 * toolbar, page-generator and MRU services. It then hands this assembly to the menu service to
 * register menu commands, and adds the language settings page under the configuration path.
 */
using System.Reflection;

using PortalBuilder.Base;
using PortalBuilder.IDE;

[assembly: PortalBuilder.IDEServices.Addin]

namespace PortalBuilder.IDEServices
{
	public class Addin : AddinAttribute
	{
		public Addin()
		{
		}

		public override void BildItems()
		{
			base.BildItems ();
			

			oXIDEServices.AddNewService(new StatusbarService());
			oXIDEServices.AddNewService(new NamingService());
			oXIDEServices.AddNewService(new ToolBarService());
			oXIDEServices.AddNewService(new PageGeneratorService());
			oXIDEServices.AddNewService(new MRUService());

			IMenuService menuService = (IMenuService)oXIDEServices.Services.GetService(typeof (IMenuService));
			menuService.AddMenuCommand(this.GetType().Assembly);

			oXWorkSpace.WorkSpace.AddConfigPad(@"Config\STR_IDE\STR_Language\",new LanguageConfig());
		}
	}
}
