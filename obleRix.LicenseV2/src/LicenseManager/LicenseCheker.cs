using System;
using System.Windows.Forms;
using obleRix.LicenseV2;
using obleRix.LicenseV2.LicenseGUIService;

namespace LicenseManager
{
	/// <summary>
	/// Entry point of the IDE (Help › Licence) to the licence manager of the licensing services.
	/// </summary>
	public static class LicenseCheker
	{
		#region ShowLicenseManager
		/// <summary>
		/// Shows the licence manager of the licence GUI service. An error while the licensing
		/// services start or the manager is shown is reported in a message box.
		/// </summary>
		public static void ShowLicenseManager()
		{
			try
			{
				ILicenseGUIService guiService = (ILicenseGUIService)LicenseServices.Services.GetService(typeof(ILicenseGUIService));
				if (guiService != null)
				{
					guiService.ShowLicenceManager();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.ToString());
			}
		}
		#endregion
	}
}
