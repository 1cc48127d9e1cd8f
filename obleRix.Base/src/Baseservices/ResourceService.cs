/*
 * Serves strings, bitmaps and icons by id from .resources files in two layers. Tables filled by
 * LoadResourceFile take precedence over the defaults that InitilizeService loads from
 * Images.resources and Strings.resources. Each lookup checks the loaded layer first, then the
 * defaults. A missing string falls back to its own id, and a missing image falls back to null.
 * Icons may be stored directly or built from a stored Bitmap.
 */
using System;
using System.Drawing;
using System.Resources;
using System.IO;
using System.Collections;
using System.Windows.Forms;
using System.Runtime.InteropServices;


namespace PortalBuilder.Base.Baseservices
{
	public class ResourceService : AbstractService, IResourceService
	{
		#region privatemembers
		private Hashtable m_ImageResources = null;
		private Hashtable m_StringResources = null;
		private Hashtable m_DefaultImageResources = null;
		private Hashtable m_DefaultStringResources = null;
		private string ResourceDirctory = "";
		private Bitmap m_DefaultBMP = null;
		#endregion
		#region CTor
		/// <summary>
		/// Default Ctor
		/// </summary>
		public ResourceService()
		{
		}
		#endregion

		#region AbstractServices mebers
		public override void InitilizeService(ConfigCollection config)
		{
			base.InitilizeService(config);
			// If the base directory is C:\App\ and the domain's friendly name is Tool.exe, the
			// defaults come from C:\App\Resources\Tool\Images.resources and Strings.resources.
			ResourceDirctory = AppDomain.CurrentDomain.BaseDirectory + @"Resources\" + Path.GetFileNameWithoutExtension(AppDomain.CurrentDomain.FriendlyName) + @"\";
			m_DefaultImageResources = Load("Images");
			m_DefaultStringResources = Load("Strings");
			// Builds a fully transparent 16x16 bitmap and keeps it in m_DefaultBMP.
			Bitmap bmp = new Bitmap(16, 16);
			Graphics g = Graphics.FromImage(bmp);
			g.Clear(Color.Transparent);
			g.Dispose();
			m_DefaultBMP = bmp;
			m_IsInitalized = true;
		}

		#endregion

		#region IResourceService Members


		public string GetString(string id)
		{
			if (m_StringResources != null && m_StringResources.ContainsKey(id))
				return m_StringResources[id].ToString();
			if (m_DefaultStringResources != null && m_DefaultStringResources.ContainsKey(id))
				return m_DefaultStringResources[id].ToString();
			// Returning the id itself means a missing string shows its key instead of failing.
			return id;


		}

		public Bitmap GetBitmap(string id)
		{
			object bmp = null;
			if (m_ImageResources != null && m_ImageResources[id] != null)
				bmp = m_ImageResources[id];
			if (bmp == null)
				if (m_DefaultImageResources != null && m_DefaultImageResources[id] != null)
					bmp = m_DefaultImageResources[id];
			// An entry that exists but is not a Bitmap, such as an Icon, yields null here.
			if (bmp is Bitmap)
			{
				return (Bitmap)bmp;
			}
			return null;
		}

		public Icon GetIcon(string id)
		{
			object obj = null;
			if (m_ImageResources != null && m_ImageResources[id] != null)
			{
				obj = m_ImageResources[id];
			}
			if (obj == null)
				if (m_DefaultImageResources != null && m_DefaultImageResources[id] != null)
				{
					obj = m_DefaultImageResources[id];
				}
			if (obj == null) return null;
			if (obj is Icon)
				return (Icon)obj;

			// An entry that is neither Icon nor Bitmap makes this cast throw InvalidCastException.
			return IconFromBitmap((Bitmap)obj);
		}

		/// <summary>
		/// An icon of the bitmap that owns its own copy, so the HICON made for it is released at once.
		/// </summary>
		public static Icon IconFromBitmap(Bitmap bitmap)
		{
			// GetHicon creates an unmanaged icon handle. The cloned Icon does not depend on that
			// handle, so the handle can be destroyed right away; user32 is only called off Unix.
			IntPtr hIcon = bitmap.GetHicon();
			Icon ico;
			using (Icon tmp = Icon.FromHandle(hIcon))
			{
				ico = (Icon)tmp.Clone();
			}
			if (Environment.OSVersion.Platform != PlatformID.Unix)
				DestroyIcon(hIcon);
			return ico;
		}

		public void LoadResourceFile(string path, ResourceFileTypeEnum resType)
		{
			Hashtable hash = null;
			try
			{
				if (File.Exists(path))
				{
					if (resType == ResourceFileTypeEnum.Images)
					{
						if (m_ImageResources == null)
							m_ImageResources = new Hashtable();
						hash = m_ImageResources;
					}
					else
					{
						if (m_StringResources == null)
							m_StringResources = new Hashtable();
						hash = m_StringResources;
					}
					ResourceReader reader = new ResourceReader(path);
					foreach (DictionaryEntry entry in reader)
					{
						// Loading several files into the same layer lets later files replace
						// earlier values for the same key.
						if (!hash.ContainsKey(entry.Key))
							hash.Add(entry.Key, entry.Value);
						else
							hash[entry.Key] = entry.Value;
					}
					reader.Close();
				}
			}
			catch
			{
			}
			finally
			{
				hash = null;
			}

		}

		#endregion

		#region privatemmembers
		[DllImport("user32.dll", SetLastError = true)]
		private static extern bool DestroyIcon(IntPtr handle);

		private Hashtable Load(string resourceName)
		{

			string resourceFile = ResourceDirctory + resourceName + ".resources";
			// A missing file gives null, and lookups then skip the default layer.
			if (File.Exists(resourceFile))
			{
				Hashtable hash = new Hashtable();
				ResourceReader reader = new ResourceReader(resourceFile);
				foreach (DictionaryEntry entry in reader)
				{
					hash.Add(entry.Key, entry.Value);
				}
				reader.Close();
				return hash;
			}
			return null;
		}
		#endregion
	}
}
