using System;

using PortalBuilder.Base;

namespace PortalBuilder.ModelDesigner
{
    using static PortalBuilder.IDE.cydeNex;
	/// <summary>
	/// Registers this entry as the Designers top-level menu; the path and index here match the ones
	/// set in the constructor.
	/// </summary>
	[oXMenuItem("PortalBuider\\MainMenu\\Designers\\",3)]
	public class DesignersMenu : AbstractMenuCommand
	{
		public DesignersMenu()
		{
			this.Text	=Language.GetString("STR_DESIGNERS");
			this.Index	=3;
			this.Path	="PortalBuider\\MainMenu\\Designers\\";
		}

		#region AbstractMenuCommand Members

		/// <summary>
		/// Returns null because this entry only groups its child items and has no action of its
		/// own.
		/// </summary>
		public override object Run()
		{
			return null;
		}
		#endregion
	}
}
