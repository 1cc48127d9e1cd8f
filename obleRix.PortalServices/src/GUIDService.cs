using System;
using PortalBuilder.Base;
using System.Text;
using System.Security.Cryptography;
using System.Collections;


namespace PortalBuilder.PortalServices
{
	[Serializable]
	public class GUIDService : AbstractService, IGUIDService
	{
		#region IPortalGUIDGenerator Members

		private string _strHashAlgo;

		int m_DefaultLength = 20;
		string[] keyTable	= new string[]{
														"1","2","3","4","5","6","7","8","0",
														"Q","W","E","R","T","Y","U","I","O","P",
														"A","S","D","F","G","H","J","K","L",
														"Z","X","C","V","B","N","M"
													};

		ushort BYTE		= 1;
		long m_DummyData	= 0;
		
		public GUIDService()
		{}

		public override void InitilizeService(ConfigCollection config)
		{
			base.InitilizeService (config);
			_strHashAlgo	= "SHA1";

			m_IsInitalized = true;
		}

		public byte[] Hash(string plaintext)
		{
			// Initialize the crypto service provider.
			using (HashAlgorithm cryptoService = HashAlgorithm.Create(_strHashAlgo))
			{
			// Convert the text into the byte array
			byte[] buffer = new UnicodeEncoding().GetBytes(plaintext);

			// Compute the hash and return
			byte[] hash = cryptoService.ComputeHash(buffer);

			return hash;
			}
		}

		
		/// <summary>
		/// Builds an ID from the current ticks, a rotating shift value and a running counter, all
		/// hashed. Each SHA1 hash gives 20 bytes, so length/20+1 hashes always supply at least
		/// length bytes; for example, length 20 uses 2 hashes, 40 bytes.
		/// </summary>
		public string GetGUID(int length)
		{
			string GUIDStringValue	= System.String.Empty;
			string StringValue		= System.DateTime.Now.Ticks.ToString();	// gives 18 length of date and time
			// The ushort doubles on each call, 1, 2, 4 up to 32768, then overflows to 0 and is
			// reset to 1. Together with the counter, this keeps IDs requested within the same tick
			// from hashing the same text.
			lock(this)
			{
			BYTE <<= 1;
			StringValue += (" " + BYTE);
			if(BYTE==0) BYTE=1;
			m_DummyData += 1;
			StringValue += m_DummyData;
			}

			try
			{
			ArrayList arrayHASH		= new ArrayList();
			for(int i=0; i<(length/20)+1;i++)
			{
				// Appending the index gives each hash block a different input.
				byte[] hash = Hash(StringValue + i.ToString());
				arrayHASH.AddRange(hash);
			}
			for(int i=0;i<length;i++)
			{
				byte eachCharection = (byte)arrayHASH[i];
				int byteValue = (int)eachCharection;
				// Maps each byte onto the 35 entries of keyTable.
				byteValue = byteValue % 35;
				
				GUIDStringValue += keyTable[byteValue];
			}
			}
			catch(System.Exception e)
			{
				throw e;
			}

			return GUIDStringValue;
		}

		public string GetGUID()
		{
			return GetGUID(m_DefaultLength);
		}

		public int DefaultLength
		{
			get
			{
				return m_DefaultLength;
			}
		}
		#endregion
	}
}
