/*
 * Describes an installed application by name and version parts, together with its
 * LicenseRequstAtribute; CApplicationEx adds an install path and a description. GetHID derives a
 * number from the attribute's HASP_ID. CheckHID looks for that number as three digits embedded in
 * a key text and, on a match, returns the text with those digits removed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace PortalBuilder.Base.License
{
	[Serializable()]
	public class CApplication
	{
		protected string m_Name;
		protected string m_Major;
		protected string m_Minor;
		protected string m_Bild;
		protected LicenseRequstAtribute m_LicenseAtribute;

		public CApplication()
		{
		}
		public CApplication(string Name, string Major, string Minor, string Bild, LicenseRequstAtribute licenseAtribute)
		{
			m_Name = Name;
			m_Major = Major;
			m_Minor = Minor;
			m_Bild = Bild;
			m_LicenseAtribute = licenseAtribute;
		}

		public string Name
		{
			get { return m_Name; }
		}
		public string Major
		{
			get { return m_Major; }
		}
		public string Minor
		{
			get { return m_Minor; }
		}
		public string Bild
		{
			get { return m_Bild; }
		}
		public string AppID
		{
			// Example: name Tool with major version 2 gives "Tool 2".
			get { return Name + " " + Major; }
		}
		public LicenseRequstAtribute LicenseAtribute
		{
			get { return m_LicenseAtribute; }
		}

		public override string ToString()
		{
			return Name + " " + m_Major + "." + m_Minor + "." + m_Bild;
		}

		public int GetHID()
		{
			// Example: HASP_ID 7 or -7 gives 7 * 13 + 5 = 96.
			return Math.Abs(LicenseAtribute.HASP_ID) * 13 + 5;
		}
		public bool CheckHID(out string strKey, string text)
		{

			int l;
			int s;
			bool result = false;
			strKey = text;
			try
			{
				// The first character gives the position of the three-digit code. For "2A096XYZ"
				// that is position 2, which reads "096", or 96.
				l = int.Parse(text.Substring(0, 1));
				s = int.Parse(text.Substring(l, 3));
				if (s == GetHID())
				{
					// On a match the code is cut out, so the example becomes "2AXYZ"; any parse or
					// range failure returns false and leaves strKey equal to text.
					strKey = text.Remove(l, 3);
					result = true;
				}
			}
			catch
			{
				result = false;
			}
			return result;
		}
	}

	[Serializable()]
	public class CApplicationEx : CApplication
	{
		private string m_InstallPath;
		protected string m_Description;

		public CApplicationEx(string Name, string Major, string Minor, string Bild, string insatllPath, string description, LicenseRequstAtribute licenseAtribute)
			: base(Name, Major, Minor, Bild, licenseAtribute)
		{
			m_InstallPath = insatllPath;
			m_Description = description;
		}
		public string InstalPath
		{
			get { return m_InstallPath; }
		}
		public string Description
		{
			get { return m_Description; }
		}

	}



}
