using System;
using System.Management;

namespace obleRix.LicenseV2.WMI
{
	/// <summary>
	/// Summary description for WMI.
	/// </summary>
	public class WMI
	{
		public WMI()
		{
		}

		public static string GetProcessorID()
		{	
			string sPID			= "0000000000000000";
			ManagementObjectSearcher	query = new ManagementObjectSearcher("Select * From Win32_Processor Where DeviceID=\"CPU0\"");
			ManagementObjectCollection	queen = null;

			try                          
			{
				if(!query.Scope.IsConnected) 
					query.Scope.Connect();
				queen = query.Get();
				foreach (ManagementObject mObject in queen)
				{
					sPID = (string)mObject["ProcessorID"];
					break;
				}
			}
			catch(Exception ex)
			{
				Debug(ex);
			}
			finally
			{
				query.Dispose();
				if (queen != null) queen.Dispose();
			}

			return sPID;
		}

		public static string GetMACAddress()
		{
			string	sPID		= "00:00:00:00:00:00";
			ManagementObjectSearcher	query = new ManagementObjectSearcher("Select * From Win32_NetworkAdapterConfiguration Where IPEnabled='TRUE'");
			ManagementObjectCollection	queen = null;
			try                          
			{
				queen = query.Get();
				foreach (ManagementObject mObject in queen)
				{
					sPID = (string)mObject["MACAddress"];
					break;
				}
			}
			catch(Exception ex)
			{
				Debug(ex);
			}
			finally
			{
				query.Dispose();
				if (queen != null) queen.Dispose();
			}

			return sPID;
		}

		public static string GetVolumeSerialNumber()
		{
			string  sPID		= "000000000";
			ManagementObjectSearcher	query = new ManagementObjectSearcher("Select * From Win32_DiskDrive Where Index=0 ");
			ManagementObjectCollection	queen = null;

			try                          
			{
				queen = query.Get();
				foreach (ManagementObject mObject in queen)
				{
					sPID = mObject["Signature"].ToString();
					break;
				}
			}
			catch(Exception ex)
			{
				Debug(ex);
			}
			finally
			{
				query.Dispose();
				if (queen != null) queen.Dispose();
			}

			return sPID;
		}

		public static string GetOperatingSystemSN()
		{
			string  sPID		= "00000000";
			ManagementObjectSearcher	query = new ManagementObjectSearcher("Select * From Win32_OperatingSystem ");
			ManagementObjectCollection	queen = null;

			try                          
			{
				queen = query.Get();
				foreach (ManagementObject mObject in queen)
				{
					sPID =  (string)mObject["SerialNumber"];
					break;
				}
			}
			catch(Exception ex)
			{
				Debug(ex);
			}
			finally
			{
				query.Dispose();
				if(queen != null) queen.Dispose();
			}

			return sPID;
		}

		public static string GetOperatingSystemInstallDate()
		{
			string sPID			= "00000000000000";
			ManagementObjectSearcher	query = new ManagementObjectSearcher("Select * From Win32_OperatingSystem ");
			ManagementObjectCollection	queen = null;

			try                          
			{
				queen = query.Get();
				foreach (ManagementObject mObject in queen)
				{
					sPID = (string)mObject["InstallDate"];
					break;
				}
			}
			catch(Exception ex)
			{
				Debug(ex);
			}
			finally
			{
				query.Dispose();
				if(queen != null) queen.Dispose();
				string[] sArr = sPID.Split(new char[]{'.'});
				sPID = sArr[0];
			}

			return sPID;
		}

		private static void Debug(Exception ex)
		{
			// Where WMI is not implemented (Mono), the value keeps its default.
			if (!(ex is NotImplementedException))
				throw ex;
		}
	}
}
