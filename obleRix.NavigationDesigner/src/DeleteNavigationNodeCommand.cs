/*
 * Deletes a node in the navigation designer by passing the request to the owning designer's
 * DeleteNode, and always returns null.
 */
using System.Windows.Forms;
using PortalBuilder.Base;
using PortalBuilder.IDE;
using PortalBuilder.PortalServices;

namespace obleRix.NavigationDesigner
{
	public class DeleteNavigationNodeCommand : AbstractCommand
	{
		public DeleteNavigationNodeCommand() : base()
		{
			CommandID = "DeleteNavigationNode";
		}
		public override object Run()
		{
			var designer = Owner as INavigationDesigner;
			designer.DeleteNode();
			return null;
		}
	}
}
