using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Windows.Forms;


namespace obleRix.LicenseV2.LicenseGUIService
{
	/// <summary>
	/// Summary description for ApiIcon.
	/// </summary>
	public class ApiIcon
	{
		/// <summary>
		/// Get Icon from dll , exe, or oter known file types
		/// </summary>
		/// <param name="hInst"></param>
		/// <param name="lpszExeFileName"></param>
		/// <param name="nIconIndex"></param>
		/// <returns></returns>
		#region import ExtractIcon
		[DllImport ("Shell32.Dll")]    // the icon is in the file Shell32.Dll
		public static extern IntPtr ExtractIcon (IntPtr hInst, string lpszExeFileName, int nIconIndex) ; //returns a handle to the icon
		#endregion

		#region import DestroyIcon
		/// <summary>
		/// Handles returned by ExtractIcon should be released with this.
		/// </summary>
		[DllImport ("User32.Dll")]
		public static extern bool DestroyIcon (IntPtr hIcon);
		#endregion
		// 0 gets the first icon, 1 the second etc.

		/// <summary>
		/// ExtractAssociatedIcon
		/// </summary>
		/// <param name="hInst"></param>
		/// <param name="lpIconPath"></param>
		/// <param name="lpiIcon"></param>
		/// <returns></returns>
		#region ExtractAssociatedIcon
		[DllImport("Shell32.dll")]
		public static extern IntPtr ExtractAssociatedIcon(
			IntPtr hInst,
			string lpIconPath,
			string lpiIcon /* pointer to indes of icon: this is an inout param and not used in C# */
			);
		#endregion
	}
}
