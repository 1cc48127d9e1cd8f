using System;
using PortalBuilder.Base.License;

namespace obleRix.LicenseV2.WMI
{
	public class WMIService : PortalBuilder.Base.AbstractService
	{
		private ComputerID m_ComputerID;

		public WMIService()
		{
		}

		public ComputerID ComputerID
		{
			get {
				return m_ComputerID;
			}
		}

		#region IAbstractService Member

		public override void InitilizeService (PortalBuilder.Base.ConfigCollection config)
		{
			m_IsInitalized = true;
			base.InitilizeService (config);

			m_ComputerID = new ComputerID();
			m_ComputerID.ComputerName = System.Environment.MachineName;
			m_ComputerID.DiskSN = GetVolumeSerialNumber();
			m_ComputerID.ProcessorID = GetProcessorID();

		}

		#endregion


		public string				GetProcessorID()
		{
			return obleRix.LicenseV2.WMI.WMI.GetProcessorID();
		}

		public string				GetMACAddress()
		{
			return obleRix.LicenseV2.WMI.WMI.GetMACAddress();
		}


		public string				GetVolumeSerialNumber()
		{
			return obleRix.LicenseV2.WMI.WMI.GetVolumeSerialNumber();
		}



		public string				GetOperatingSystemSN()
		{
			return obleRix.LicenseV2.WMI.WMI.GetOperatingSystemSN();
		}


		public string				GetOperatingSystemInstallDate()
		{
			return obleRix.LicenseV2.WMI.WMI.GetOperatingSystemInstallDate();
		}

	}

}
