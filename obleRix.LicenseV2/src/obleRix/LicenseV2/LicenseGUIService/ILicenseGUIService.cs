/*
 * Declares licence manager entry points, with or without an assembly, and a handler delegate that
 * receives CApplication products.
 */
using PortalBuilder.Base.License;
using System.Reflection;

namespace obleRix.LicenseV2.LicenseGUIService
{
	/// <summary>
	/// Summary description for ILicenseGUIService.
	/// </summary>
	public interface ILicenseGUIService
	{
		void ShowLicenceManager();
		void ShowLicenseManager(Assembly asm);
	}
	
	public delegate void LiceceRequestsHandler(CApplication []products);
}
