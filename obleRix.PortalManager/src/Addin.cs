using System.Reflection;
using System.Runtime.CompilerServices;
using System;
using PortalBuilder.Base;
using PortalBuilder.IDEServices;
using PortalBuilder.Base.ShortCut;
using PortalBuilder.PortalManager.SaverLoader;

// Information about this assembly is defined by the following attributes.
// Change them to the values specific to your project.

[assembly: AssemblyTitle("oXPortalManagerAddin")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("")]
[assembly: AssemblyProduct("")]
[assembly: AssemblyCopyright("")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

// The assembly version has the format "{Major}.{Minor}.{Build}.{Revision}".

[assembly: AssemblyVersion("1.0.0.0")]

// The following attributes specify the key for the sign of your assembly. See the
// .NET Framework documentation for more information about signing.
// This is not required, if you don't want signing let these attributes like they're.
[assembly: AssemblyDelaySign(false)]
[assembly: AssemblyKeyFile("")]
[assembly: PortalBuilder.PortalManager.Addin]

namespace PortalBuilder.PortalManager
{
	[AttributeUsage(AttributeTargets.Assembly)]
	public class Addin:AddinAttribute
	{
		public Addin()
		{
		}
		
		~Addin()
		{
		}
		
		public override void BildItems()
		{
			base.BildItems();
			IMenuService MenuService = (IMenuService)oXIDEServices.Services.GetService(typeof(IMenuService));
			MenuService.AddMenuCommand(GetType().Assembly);

			tellaRio.Factory.AddCommand("LoadPortal", typeof(LoadPortalCommand));
			tellaRio.Factory.AddCommand("NewPortal", typeof(NewPortalCommand));
			tellaRio.Factory.AddCommand("SavePortal", typeof(SavePortalCommand));
			tellaRio.Factory.AddCommand("SaveAsPortal", typeof(SaveAsPortalCommand));
			tellaRio.Factory.AddCommand("ClosePortal", typeof(ClosePortalCommand));
			tellaRio.Factory.AddCommand("ImportPortal", typeof(ImportPortalCommand));

		
			oXShortCutProvider.Provider.Attach(new ShortCutListener());
		}
	}
}
