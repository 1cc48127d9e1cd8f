/*
 * Colour table of the command tool strips. No palette of its own is known, so it keeps the
 * professional colours.
 */
using System.Windows.Forms;

namespace PortalBuilder.IDEServices.Toolbar
{
	public class CustomColorTable : ProfessionalColorTable
	{
		public CustomColorTable()
		{
		}
	}
}
