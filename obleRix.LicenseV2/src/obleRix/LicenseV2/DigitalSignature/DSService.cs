using System;
using System.Security.Cryptography;
using System.IO;
using System.Text;
using System.Collections;

namespace obleRix.LicenseV2.DigitalSignature
{
	/// <summary>
	/// Summary description for DSService.
	/// </summary>
	public class DSService : PortalBuilder.Base.AbstractService
	{
		string				_strHashAlgo;

		string[] keyList = new string[]{"1","2","3","4","5","6","7","8","9","0","A","B","C","D","E","F","-"};
		string[] valueList = new string[]{"1","2","3","4","5","6","7","8","9","0","10","11","12","13","14","15","-"};
		string[] valueListEx = new string[]{"1","2","3","4","5","6","7","8","9","0","1","2","3","4","5","6","-"};
		Hashtable normTbl = new Hashtable();
		Hashtable normTblEx = new Hashtable();

		public DSService()
		{
			for(int i = 0; i < keyList.Length; i++)
			{
				normTbl.Add(keyList[i], valueList[i]);
				normTblEx.Add(keyList[i], valueListEx[i]);
			}
		}

		public override void InitilizeService (PortalBuilder.Base.ConfigCollection config)
		{
			m_IsInitalized = true;
			base.InitilizeService (config);
			DigitalSignature("MD5");
		}

		#region Service Methodes
		public string GetLicenceKey(PortalBuilder.Base.License.LicenceReguest licReq)
		{
			byte[] enc = Hash(licReq.ToString());
			MemoryStream mem = new MemoryStream(enc);
			BinaryReader br = new BinaryReader(mem);

			short r1 = br.ReadInt16();
			short r2 = br.ReadInt16();
			short r3 = br.ReadInt16();
			short r4 = br.ReadInt16();
			short r5 = br.ReadInt16();
			br.Close();
			mem.Close();


			String strResult = string.Empty;

			//ABCDE
			strResult = String.Format("{0:x}-{1:x}-{2:x}-{3:x}-{4:x}", r1,r2,r3,r4,r5);
			return strResult; 
		}


		public string GetLicenceKey(string plainString)
		{
			byte[] enc = Hash(plainString);
			MemoryStream mem = new MemoryStream(enc);
			BinaryReader br = new BinaryReader(mem);

			byte r1 = br.ReadByte();
			byte r2 = br.ReadByte();

			byte r3 = br.ReadByte();
			byte r4 = br.ReadByte();
			byte r5 = br.ReadByte();
			br.Close();
			mem.Close();

			String strResult = string.Empty;
			//ABCDE
			strResult = String.Format("{0:x}{1:x}{2:x}{3:x}{4:x}", r1,r2,r3,r4,r5);
			
			
			//-------------------------------------
			//stelte den zweitenTeil vor...
			string strMod = this.NormalizeEx(strResult);

			//lade den modulo aus...
			int nMod = this.SingModZero(strMod);
			
			//hänge den modulo dem strMod an...
			strMod = string.Format("{0}-{1}",strMod,nMod);
			

			return strMod;
		}

		public string GetSerialNumberKey(string plainString)
		{
			byte[] enc = Hash(plainString);
			MemoryStream mem = new MemoryStream(enc);
			BinaryReader br = new BinaryReader(mem);

			byte r1 = br.ReadByte();
			byte r2 = br.ReadByte();
			
			byte r3 = br.ReadByte();
			byte r4 = br.ReadByte();
			byte r5 = br.ReadByte();
			br.Close();
			mem.Close();

			String strResult = string.Empty;
			//ABCDE
			strResult = String.Format("{0:x}{1:x}{2:x}{3:x}{4:x}", r1,r2,r3,r4,r5);

			
			//-------------------------------------
			//stelte den zweitenTeil vor...
			string strMod = this.NormalizeEx(strResult);

			//lade den modulo aus...
			int nMod = this.SingModZero(strMod);
			
			//hänge den modulo dem strMod an...
			strMod = string.Format("{0}-{1}",strMod,nMod);
			

			return strMod;
		}


		private string Normalize(string plainKey)
		{
			
			string buffer = string.Empty;
			string t = plainKey.ToUpper();

			for(int i = 0; i < t.Length; i++)
			{
				char ch = t[i];
				buffer += (string)normTbl[ch.ToString()];
			}
			return buffer;
		}

		private string NormalizeEx(string plainKey)
		{
			//muss 10 stellig sein!! - an hand des Key erkennen
			//wurde der snKey ODER der ValiKey verwendet...
			while(plainKey.Length <10) plainKey += "0";

			string buffer = string.Empty;
			string t = plainKey.ToUpper();

			for(int i = 0; i < t.Length; i++)
			{
				char ch = t[i];
				buffer += (string)normTblEx[ch.ToString()];
			}
			return buffer;
		}

		private int SingModZero(string s)
		{
			int nResult = 0;
			bool bMulti = false;
			
			string tmp = s.Trim();
			for(int i=0;i<tmp.Length;i++)
			{
				char c = tmp[i];
				if(c=='-') continue;
				
				int n = Int32.Parse(c.ToString());

				if(bMulti)
				{
					n = n*2 > 9 ? n*2-9: n*2;
				}
				
				nResult += n;
				bMulti = !bMulti;
			}
			
			return nResult;
		}




		public bool ValidModZero(string strKey)
		{
			bool bValid = false;

			int nReal = -1000,nTest = -1000;

			try
			{
				string[] sArr = strKey.Split(new char[]{'-'});
				nReal = Int32.Parse(sArr[1]);
				nTest = SingModZero(sArr[0]);

				if(nReal-nTest == 0)
					bValid = true;		
				else 
					bValid = false;
			}
			catch(Exception)
			{
				bValid = false;
			}

			return bValid;
		}


		public bool CheckKey(PortalBuilder.Base.License.CApplication app,string key)
		{
			LicenseFilesService lfs = (LicenseFilesService)LicenseServices.Services.GetService(typeof(LicenseFilesService));
			PortalBuilder.Base.License.LicenceReguest licReq = lfs.CreateLicenceRquest(app);

			string licKey = GetLicenceKey(licReq);
			if(key == licKey)
				return true;
			else
				return false;

		}


		public string FormatKey(string text)
		{
			return text.Insert(4,"-").Insert(10,"-");
		}

		public string InsertHInt(string hInt, string text)
		{
			int n = Int32.Parse(text[0].ToString());
			return text.Insert(n, hInt);
		}

		public string DeFormat(string text)
		{
			return text.Remove(10,1).Remove(4,1);
		}
		public string RemoveHint(string text)
		{
			int n = Int32.Parse(text[0].ToString());
			return text.Remove(n, 3);
		}
		#endregion

		#region helper Methodes
		private void DigitalSignature(string hashAlgo)
		{
			_strHashAlgo = hashAlgo;
		}

		private CspParameters GetCryptoServiceProvider()
		{
			CspParameters CspParameter = new CspParameters();

			CspParameter.KeyContainerName = "ZalmeDor";
			CspParameter.ProviderType = 3;
			CspParameter.Flags = CspProviderFlags.UseDefaultKeyContainer ;
			CspParameter.ProviderName = "Microsoft Base DSS Cryptographic Provider";
			return CspParameter;
		}

		public byte[]  Hash (string plaintext)
		{
			// Create a new instance of the hash crypto service provider. 
			HashAlgorithm hashAlg = HashAlgorithm.Create(_strHashAlgo);

			// Convert the data to hash to an array of Bytes. 
			byte[] plainBytes = new UnicodeEncoding().GetBytes(plaintext);

			// Compute the Hash. This returns an array of Bytes. 
			byte[] hash = hashAlg.ComputeHash(plainBytes);

			// Return the Hash. 
			return hash;
		}

		#endregion
	}
}
