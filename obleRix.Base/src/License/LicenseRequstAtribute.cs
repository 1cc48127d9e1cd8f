/*
 * Holds licensing data for an assembly: whether a license is requested, a name, a version, demo
 * and list ids, and the HASP_ID that CApplication.GetHID turns into its check number. The only
 * constructor sets every value, and the properties are read-only.
 */
using System;
using System.Reflection;


namespace PortalBuilder.Base.License
{
	[Serializable()]
	[AttributeUsage(AttributeTargets.Assembly)]
	public sealed class LicenseRequstAtribute : Attribute
	{
		/// <summary>
		/// Every field is set by the constructor, so these initial values are never seen.
		/// </summary>
		private bool m_RegustLicense = true;
		private string m_Name = string.Empty;
		private string m_Version = "0.0.0";
		private string m_DEMO_ID = string.Empty;
		private string m_LST_ID = string.Empty;
		private int m_HASP_ID = 0;
		public LicenseRequstAtribute(bool requstLicence, string name, string version, string demoID, string lst, int haspID)
		{
			m_RegustLicense = requstLicence;
			m_Name = name;
			m_Version = version;
			m_DEMO_ID = demoID;
			m_LST_ID = lst;
			m_HASP_ID = haspID;
		}
		public bool RequestLicense
		{
			get
			{
				return m_RegustLicense;
			}
		}
		public string Name
		{
			get
			{
				return m_Name;
			}
		}

		public string Version
		{
			get
			{
				return m_Version;
			}
		}

		public string DemoID
		{
			get
			{
				return m_DEMO_ID;
			}
		}

		public string LstID
		{
			get
			{
				return m_LST_ID;
			}
		}
		public int HASP_ID
		{
			get
			{
				return m_HASP_ID;
			}
		}
	}
}
