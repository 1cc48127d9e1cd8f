/*
 * Decides whether a demo install may still run, using two registry values under
 * HKEY_LOCAL_MACHINE\Software: an expiry date and a last-startup date, each hidden in a
 * GUID-shaped string. isDemo reads them through GetAppDemoDate and GetAppLastStartupDate, which
 * both decode with DateFromDemoString. On success it writes the current time back through
 * SetDateFromLastStart and DateToDemoString. The encoder and decoder must stay in step: the first
 * hex digit is an offset, and the first two digits of segments two to four carry year, month and
 * day.
 */
using System;

using PortalBuilder.Base;
using PortalBuilder.Base.License;
using System.ComponentModel;   
using Microsoft.Win32;


namespace obleRix.LicenseV2.DemoLicenseService
{
	/// <summary>
	/// Summary description for DemoLicenseService.
	/// </summary>
	internal class DemoLicenseService : AbstractService 
	{
		/// <summary>
		/// //ctor
		/// </summary>
		public DemoLicenseService()
		{
		}
		/// <summary>
		/// Returns true only when the expiry value decodes, has not passed, the stored last startup
		/// is not later than now, and at least one whole day remains; msgTitle stays empty unless
		/// the final branch runs.
		/// </summary>
		public bool isDemo(LicenseRequstAtribute licenseReqAtribute, out string msgTitle)
		{
			bool retVal = false;
			msgTitle = "";
			DateTime ExprirDate = this.GetAppDemoDate(licenseReqAtribute);
			DateTime LastStartup = this.GetAppLastStartupDate(licenseReqAtribute);
			// With no readable expiry value the install is not a demo, and msgTitle stays empty.
			if (ExprirDate == DateTime.MinValue)
				return false;

			DateTime todayDate = DateTime.Now;
			if (ExprirDate < todayDate)
			{
				retVal = false;
			}
			else if (LastStartup > todayDate)
			{
				retVal = false;
			}
			else 
			{
				// Records now as the last startup, so if the clock is later set back before this
				// time, LastStartup > todayDate and the demo ends.
				SetDateFromLastStart(licenseReqAtribute);
				retVal = true;
				// Days counts whole days only: an expiry 10 days 5 hours away gives 10 and the
				// title " - Demo, 10 days left."; under 24 hours gives 0 and false, but the title
				// is still set.
				TimeSpan days = ExprirDate.Subtract(todayDate);
				int demoDays = Math.Max(0, days.Days);
				if (demoDays == 0)
					retVal = false;
				msgTitle = string.Format(" - Demo, {0} days left.", Math.Max(0, days.Days));
			}			
			return retVal;
		}
		
		#region DateFromDemoString(string License)

		
		/// <summary>
		/// Reverses DateToDemoString; a wrong segment count, non-numeric digits or an impossible
		/// date falls into the catch and yields DateTime.MinValue.
		/// </summary>
		private DateTime DateFromDemoString(string License)
		{
			int year=1900,month= 1, day=1;
			DateTime retVal = DateTime.MinValue;
			try
			{
				string []strToHave = License.Split('-');
				if (strToHave == null)
					throw new System.Exception();
				if (strToHave.Length != 5)
					throw new System.Exception();

				string mHex = strToHave[0].Substring(0,1);
				int m = int.Parse(mHex,System.Globalization.NumberStyles.AllowHexSpecifier);
				year = int.Parse(strToHave[1].Substring(0,2)) -17 +2000 ;
				month = int.Parse(strToHave[2].Substring(0,2)) -17;;
				day = int.Parse(strToHave[3].Substring(0,2))  -17;;
				// Subtracting the offset m recovers the date: a first char 'a' (10) and segments
				// starting 51, 30 and 32 give 51-17+2000-10 = 2024, 30-17-10 = 3 and 32-17-10 = 5.
				year = year-m;
				month = month -m;
				day = day -m;
				retVal = new DateTime(year, month, day); 
			}
			catch (System.Exception)
			{
				retVal = DateTime.MinValue;
			}
			finally
			{
			}
			return retVal;
		}
		#endregion

		#region DateToDemoString(DateTime date)
		private string DateToDemoString(DateTime date)
		{
			//every year  - is 2000
			int year = date.Year;
			int month = date.Month;
			int day = date.Day;

			year = year - 2000;
			year = year + 17;
			month = month + 17;
			day = day + 17;

			// A fresh GUID supplies the surrounding random characters and, through its first hex
			// digit, an offset m from 0 to 15 that is added to every date part.
			string []strToHave = Guid.NewGuid().ToString().Split('-');

			//add the random value to the string
			string mHex = strToHave[0].Substring(0,1);
			int m = int.Parse(mHex,System.Globalization.NumberStyles.AllowHexSpecifier);
			year = year + m;
			month = month + m;
			day = day + m;

			//now to neer replace need to be stringed replace the first 2 charcaters 
			//of year and month and day with the new year month day

			string yearStrToHave = strToHave[1];
			// String.Replace swaps every occurrence of the segment's first two characters,
			// including the leading pair that DateFromDemoString reads back; with m up to 15, each
			// value stays at two digits for years up to 2067.
			yearStrToHave = yearStrToHave.Replace(yearStrToHave.Substring(0,2),  string.Format("{0:D2}",year));
			string monthStrToHave = strToHave[2];
			monthStrToHave = monthStrToHave.Replace(monthStrToHave.Substring(0,2),  string.Format("{0:D2}",month));
			string dayStrToHave = strToHave[3];
			dayStrToHave = dayStrToHave.Replace(dayStrToHave.Substring(0,2),  string.Format("{0:D2}",day));

			return string.Format("{0}-{1}-{2}-{3}-{4}",strToHave[0] , yearStrToHave, monthStrToHave, dayStrToHave, strToHave[4]);
		}
		
		#endregion 

		private DateTime GetAppDemoDate(LicenseRequstAtribute licenseReqAtribute)
		{
			RegistryKey RootKey = null;
			RegistryKey lcRegAppKeq = null;
			DateTime retDate = DateTime.MinValue;
			try
			{
				RootKey= Registry.LocalMachine; 
				lcRegAppKeq	= RootKey.OpenSubKey("Software\\" + PortalBuilderTV_Demo_Licence_Generator.CRegistered.REGISTERED, true);
				if (RootKey == null)
					throw new System.Exception();

				string strKeyValue = (string)lcRegAppKeq.GetValue(licenseReqAtribute.DemoID, string.Empty); 
				if (strKeyValue == string.Empty)
					throw new System.Exception();

				retDate = DateFromDemoString(strKeyValue);				
				
			}
			catch (System.Exception)
			{
				retDate = DateTime.MinValue;
			}

			finally
			{
				if (RootKey != null)
					RootKey.Close();
				if (lcRegAppKeq != null)
					lcRegAppKeq.Close();
			}
			return retDate;
		}
		/// <summary>
		/// Unlike the expiry reader, this method returns DateTime.MaxValue on any failure, and
		/// isDemo treats that as a startup in the future, so it refuses the demo.
		/// </summary>
		private DateTime GetAppLastStartupDate(LicenseRequstAtribute licenseReqAtribute)
		{
			RegistryKey RootKey = null;
			RegistryKey lcRegAppKeq = null;
			DateTime retDate = DateTime.MaxValue;
			try
			{
				RootKey= Registry.LocalMachine; 
				lcRegAppKeq	= RootKey.OpenSubKey("Software\\" + PortalBuilderTV_Demo_Licence_Generator.CLST.LST, true);
				if (RootKey == null)
					throw new System.Exception();

				string strKeyValue = (string)lcRegAppKeq.GetValue(licenseReqAtribute.LstID, string.Empty); 
				if (strKeyValue == string.Empty)
					throw new System.Exception();
				if (strKeyValue == PortalBuilderTV_Demo_Licence_Generator.CLST.LST_FIRSTTIMEVALUE)
				{
					retDate = DateTime.Now;
				}
				else
				{
					retDate = DateFromDemoString(strKeyValue);				
				}
				if (retDate == DateTime.MinValue)
					retDate = DateTime.MaxValue;
								

			}
			catch (System.Exception)
			{
				retDate = DateTime.MaxValue;

			}

			finally
			{
				if (RootKey != null)
					RootKey.Close();
				if (lcRegAppKeq != null)
					lcRegAppKeq.Close();
			}
			return retDate;
		}
		private void SetDateFromLastStart(LicenseRequstAtribute licenseReqAtribute)
		{
			RegistryKey RootKey = null;
			RegistryKey lcRegAppKeq = null;
			DateTime retDate = DateTime.Now;
			try
			{
				RootKey= Registry.LocalMachine; 
				lcRegAppKeq	= RootKey.OpenSubKey("Software\\" + PortalBuilderTV_Demo_Licence_Generator.CLST.LST, true);
				if (RootKey == null)
					throw new System.Exception();
				string dateToInsert = DateToDemoString(retDate);
                
				lcRegAppKeq.SetValue(licenseReqAtribute.LstID, dateToInsert);

			}
			catch (System.Exception)
			{
			}

			finally
			{
				if (RootKey != null)
					RootKey.Close();
				if (lcRegAppKeq != null)
					lcRegAppKeq.Close();
			}
			return;
		}
	}
}
