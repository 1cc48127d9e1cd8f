using System;
using PortalBuilder.Base;
using PortalBuilder.Base.License;
using obleRix.LicenseV2.WMI;

namespace obleRix.LicenseV2
{
	/// <summary>
	/// Builds the licence request of an application: the machine identity read by WMIService
	/// together with the application. DSService hashes its text for the licence key and
	/// SoftwareLicenseService for the licence table entry.
	/// </summary>
	public class LicenseFilesService : PortalBuilder.Base.AbstractService
	{
		#region constructors
		/// <summary>
		/// ctor
		/// </summary>
		public LicenseFilesService()
		{
		}
		#endregion

		#region Base Service
		public override void InitilizeService (ConfigCollection config)
		{
			m_IsInitalized = true;
			base.InitilizeService (config);
		}
		#endregion

		#region Service Methodes
		/// <summary>
		/// Creates the licence request of the application for this computer, with the computer
		/// identity WMIService holds.
		/// </summary>
		public LicenceReguest CreateLicenceRquest(CApplication app)
		{
			WMIService wmiService = (WMIService)LicenseServices.Services.GetService(typeof(WMIService));
			return new LicenceReguest(wmiService.ComputerID, app);
		}
		#endregion
	}
}
