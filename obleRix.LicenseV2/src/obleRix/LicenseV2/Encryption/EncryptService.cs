using System.Security.Cryptography;
using System.IO;
using System.Text;

namespace obleRix.LicenseV2.Encryption
{
	/// <summary>
	/// Summary description for Encryption.
	/// </summary>
	public class EncryptService : PortalBuilder.Base.AbstractService
	{
		#region Member
		static string sPassword = "ZalmeDor Portal Builder";
		

		static byte[] bPassword = Encoding.ASCII.GetBytes("SALT_PLACEHOLDER");
		#endregion
		public EncryptService()
		{
		}

		public override void InitilizeService (PortalBuilder.Base.ConfigCollection config)
		{
			m_IsInitalized = true;
			base.InitilizeService (config);
		}

		public void EncryptToFile(byte[] clearData,string fileName)
		{
			byte[] encData = Encrypt (clearData, System.IO.Path.GetFileName(fileName));
			
			FileStream fsOut = new FileStream(fileName, FileMode.Create, FileAccess.Write);
			fsOut.Write(encData,0,encData.Length);
			fsOut.Close();
		}

		public byte[] DecryptFile(string fileName)
		{
			FileStream fsIn = new FileStream(fileName, FileMode.Open, FileAccess.Read);
			byte[] encData = new byte[fsIn.Length];

			fsIn.Read(encData, 0, (int)fsIn.Length);

			byte[] clearData = null;
			clearData = Decrypt(encData, System.IO.Path.GetFileName(fileName));
			fsIn.Close();

			return clearData;
		}


		#region helper methodes

		private byte[] Encrypt(byte[] clearData, string Password)
		{
			MemoryStream ms = new MemoryStream();

			PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password,bPassword);
			Rijndael alg = Rijndael.Create();
			alg.Key = pdb.GetBytes(32);
			alg.IV = pdb.GetBytes(16);
			//Create an encryptor to perform the stream transform.
			CryptoStream cs = new CryptoStream(ms, alg.CreateEncryptor(), CryptoStreamMode.Write);
			//Write the data and make it do the encription
			cs.Write(clearData, 0, clearData.Length);
			cs.Close();
			
			byte[] encryptedData = ms.ToArray();
			return encryptedData;
		}

		private byte[] Decrypt(byte[] cipherData, string Password)
		{
			
			MemoryStream ms = new MemoryStream();
			PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password,bPassword);
			Rijndael alg = Rijndael.Create();
			alg.Key = pdb.GetBytes(32);
			alg.IV = pdb.GetBytes(16);
			CryptoStream cs = new CryptoStream(ms, alg.CreateDecryptor(), CryptoStreamMode.Write);
			cs.Write(cipherData, 0, cipherData.Length);
			cs.Close();
			byte[] decryptedData = ms.ToArray();
			return decryptedData;
		}
		#endregion
	}
}
