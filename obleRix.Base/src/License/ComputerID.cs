/*
 * Serializable holder for a machine's processor, network, disk and operating system identifiers
 * plus its name. The identifiers default to fixed zero-digit patterns until set, and ToString
 * renders them one per line.
 */
using System;

namespace PortalBuilder.Base.License
{
	[Serializable]
	public class ComputerID
	{
		/// <summary>
		/// Starts null, unlike the identifiers below, which have zero-digit defaults.
		/// </summary>
		private string m_ComputerName;

		private string m_ProcessorID          = "0000000000000000";
		private string m_MACAddress           = "00:00:00:00:00:00";
		private string m_DiskSN               = "00000000";
		private string m_OperatingSystemSN    = "00000-000-0000000-00000";
		
		public ComputerID()
		{}

		/// <summary>
		/// ComputerName is left out of this text, and values are printed as stored, so a null value
		/// shows as nothing after its label.
		/// </summary>
		public override string ToString()
		{
			string tx = "ProcessorID: " + m_ProcessorID + "\n";
			tx += "MACAddress: "   + m_MACAddress + "\n";
			tx += "DiskSN: "       + m_DiskSN + "\n";
			tx += "OperatingSystemSN: " + m_OperatingSystemSN + "\n";

			return tx;
		}

        public string ProcessorID
        {
            get { return m_ProcessorID; }
            set { m_ProcessorID = value; }
        }
        
		public string MACAddress
        {
            get { return m_MACAddress; }
            set { m_MACAddress = value; }
        }
        
		public string DiskSN
        {
            get { return m_DiskSN; }
            set { m_DiskSN = value; }
        }
        
		public string OperatingSystemSN
        {
            get { return m_OperatingSystemSN; }
            set { m_OperatingSystemSN = value; }
        }

        public string ComputerName
        {
            get { return m_ComputerName; }
            set { m_ComputerName = value; }
        }
	}
}
