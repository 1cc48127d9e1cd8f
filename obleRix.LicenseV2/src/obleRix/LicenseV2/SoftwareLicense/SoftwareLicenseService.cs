/*
 * Keeps a table that maps each application ID to the hash of that application's licence request,
 * stored encrypted in Licence.dII in the application base directory. InitilizeService loads the
 * table through EncryptService and a BinaryFormatter restricted by LicenceTableBinder. isLicenced
 * rebuilds the request with LicenseFilesService, hashes it with DSService and compares the result
 * with the stored bytes. AddToLicenceTable checks the key with DSService, stores the new hash,
 * rewrites the file and copies it to the desktop. All helper services come from
 * LicenseServices.Services.
 */
using System;
using PortalBuilder.Base;
using PortalBuilder.Base.License;
using System.Collections;

namespace obleRix.LicenseV2.SoftwareLicense
{
	/// <summary>
	/// Summary description for SoftwareLicenseService.
	/// </summary>
	public class SoftwareLicenseService : AbstractService 
	{
		/// <summary>
		/// Maps AppID to the hash of that application's licence request; it stays null until a file
		/// is read or a licence is added, and while it is null isLicenced returns false.
		/// </summary>
		private Hashtable m_LicenceTable = null;

		/// <summary>
		/// Resolves only the types that make up the licence table.
		/// </summary>
		private sealed class LicenceTableBinder : System.Runtime.Serialization.SerializationBinder
		{
			public override Type BindToType(string assemblyName, string typeName)
			{
				Type type = Type.GetType(typeName + ", " + assemblyName, false);
				Type element = type;
				while (element != null && element.IsArray)
					element = element.GetElementType();
				// Only Hashtable, primitives, enums, string, Guid, decimal, DateTime and arrays of
				// these (such as the byte[] hashes) may be deserialized; any other or unresolved
				// type throws SerializationException, which ReadHashTable catches.
				if (element == null || !(element == typeof(Hashtable) || element.IsPrimitive || element.IsEnum || element == typeof(string) || element == typeof(Guid) || element == typeof(decimal) || element == typeof(DateTime)))
					throw new System.Runtime.Serialization.SerializationException("Unexpected type in licence table: " + typeName);
				return type;
			}
		}

		/// <summary>
		/// ctor
		/// </summary>
		public SoftwareLicenseService()
		{
		}

		/// <summary>
		/// The application has succesfully initilized
		/// </summary>
		/// <param name="config"></param>
		public override void InitilizeService(ConfigCollection config) 
		{
			// The table is loaded here, so isLicenced returns false for every application until
			// this method has run.
			m_IsInitalized = true;
			base.InitilizeService(config); 
			ReadHashTable();
		}

		/// <summary>
		/// This function indicate that the apllication is licenced
		/// </summary>
		/// <returns></returns>
		#region isLicenced(CApplication  App)
		public bool isLicenced(CApplication  App)
		{
			obleRix.LicenseV2.DigitalSignature.DSService ds = (obleRix.LicenseV2.DigitalSignature.DSService) LicenseServices.Services.GetService(typeof(obleRix.LicenseV2.DigitalSignature.DSService)); 
			LicenseFilesService LFService = (LicenseFilesService) LicenseServices.Services.GetService(typeof(LicenseFilesService)); 
			bool retVal = false;
			// The licence holds only when a hash of a freshly built request for App matches the
			// stored hash in length and in every byte; a missing entry, a null hash or any
			// difference gives false.
			if (m_LicenceTable != null && m_LicenceTable.ContainsKey(App.AppID))
			{
				LicenceReguest LicReq = LFService.CreateLicenceRquest(App);
				byte []requestHash = ds.Hash(LicReq.ToString());
				byte []licenceHash = (byte[]) m_LicenceTable[App.AppID];
				if (requestHash != null && licenceHash !=null && requestHash.Length == licenceHash.Length)
				{
					bool isSame = true;
					for (int i=0;i<requestHash.Length;i++)
					{
						if (requestHash[i] != licenceHash[i])
						{
							isSame = false;
							break;
						}
					}
					retVal = isSame;
				}
			}
			return retVal;
		}
        #endregion
		
		/// <summary>
		/// Thos function indicate that the application is qualified for a license.
		/// </summary>
		/// <returns></returns>
		#region isLicenced(LicenseRequstAtribute  licenseAtribute)
		public bool isLicenced(LicenseRequstAtribute  licenseAtribute)
		{
			// A missing attribute, or one that does not request a licence, counts as licensed.
			if (licenseAtribute == null || !licenseAtribute.RequestLicense)
				return true;
			string major = "0";
			string minor = "0";
			string build = "0";
			
			// Missing version parts default to "0": "2.1" gives major 2, minor 1 and build 0.
			string[] lcStrVersion = licenseAtribute.Version.Split('.');
			if (lcStrVersion.Length > 0)
				major = lcStrVersion[0];
			if (lcStrVersion.Length > 1)
				minor = lcStrVersion[1];
			if (lcStrVersion.Length > 2)
				build = lcStrVersion[2];
            
			CApplication lcApp = new CApplication(licenseAtribute.Name, major, minor ,build, licenseAtribute);		
			bool isLic = false;
			isLic = isLicenced(lcApp);
			lcApp = null;
			return isLic;
		}
		#endregion

		/// <summary>
		/// Reading the hashtable that maybe he isLicence key table
		/// </summary>
		#region ReadHashTable()
		private void ReadHashTable()
		{
			string LicenseFile = AppDomain.CurrentDomain.BaseDirectory + "Licence.dII";
			obleRix.LicenseV2.Encryption.EncryptService EntService = (obleRix.LicenseV2.Encryption.EncryptService) LicenseServices.Services.GetService(typeof(obleRix.LicenseV2.Encryption.EncryptService));
			if (System.IO.File.Exists(LicenseFile))
			{
				byte[] DecryptData = null;
				System.IO.MemoryStream ms = new System.IO.MemoryStream();
				try
				{
					DecryptData = EntService.DecryptFile(LicenseFile);
					ms.Write(DecryptData,0,DecryptData.Length);
					ms.Position=0;
					System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
					formatter.Binder = new LicenceTableBinder();
					m_LicenceTable = (Hashtable) formatter.Deserialize(ms);
				}
				catch(System.Exception ex)
				{
					// A decrypt or deserialize failure shows the exception and leaves an empty
					// table, so every check fails until a licence is added; a missing file leaves
					// the table null.
					System.Windows.Forms.MessageBox.Show(ex.ToString());
					m_LicenceTable = new Hashtable();
				}
				finally
				{
					ms.Close();
				}
			} //end if (System.IO.FileExists(LicenseFile))
		}
		#endregion
		
		/// <summary>
		/// Writing the HashTable to an encrytet file
		/// </summary>
		#region WriteHashTable()
		private  void WriteHashTable()
		{
			string LicenseFile = AppDomain.CurrentDomain.BaseDirectory + "Licence.dII";
			obleRix.LicenseV2.Encryption.EncryptService EntService = (obleRix.LicenseV2.Encryption.EncryptService) LicenseServices.Services.GetService(typeof(obleRix.LicenseV2.Encryption.EncryptService));
			System.IO.MemoryStream ms = new System.IO.MemoryStream();
			try
			{
				System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
				// Serialized without the binder, so ReadHashTable's binder must still accept every
				// type written here.
				formatter.Serialize(ms,m_LicenceTable);
				ms.Position = 0;
				EntService.EncryptToFile(ms.ToArray() , LicenseFile);
			}
			catch(System.Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.ToString());
			}
			finally
			{
				ms.Close();
			}
		}
		#endregion
		
		/// <summary>
		/// AddToLicenceTable - TAdding a licence to a licenses file
		/// </summary>
		/// <param name="licRes"></param>
		#region AddToLicenceTable(LicenceResponse licRes)
		public void AddToLicenceTable(LicenceResponse licRes)
		{
			obleRix.LicenseV2.DigitalSignature.DSService ds = (obleRix.LicenseV2.DigitalSignature.DSService) LicenseServices.Services.GetService(typeof(obleRix.LicenseV2.DigitalSignature.DSService)); 
			LicenseFilesService LFService = (LicenseFilesService) LicenseServices.Services.GetService(typeof(LicenseFilesService)); 
			if (m_LicenceTable == null)
				m_LicenceTable = new Hashtable();
			if (m_LicenceTable!=null)
			{
				// A key that fails CheckKey returns silently, leaving the table and the file
				// unchanged.
				if (!ds.CheckKey(licRes.App, licRes.Key))
					return;
				LicenceReguest LicReq = LFService.CreateLicenceRquest(licRes.App);
				byte []sourceData = ds.Hash(LicReq.ToString());
				// An AppID already present has its hash replaced, so adding a licence again
				// updates the entry instead of duplicating it.
				if (m_LicenceTable.ContainsKey(licRes.App.AppID))
				{
					m_LicenceTable[licRes.App.AppID] = sourceData;
				}
				else
					m_LicenceTable.Add(licRes.App.AppID,sourceData);

				// The table is written first, then the encrypted file is copied to the desktop,
				// overwriting any file of the same name.
				WriteHashTable();

				string SrcFilePath = AppDomain.CurrentDomain.BaseDirectory + "Licence.dII";
				string DestFile = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
				DestFile +=@"\Licence.dII";
				System.IO.File.Copy(SrcFilePath, DestFile, true);
			}
		}
		#endregion
	}
}
