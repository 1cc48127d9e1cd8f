/*
 * Opens a workspace dialog hosting a ucNewNode panel linked to the owning navigation designer, but
 * only when the designer has a selected element.
 */
using System.Windows.Forms;
using PortalBuilder.Base;
using PortalBuilder.IDE;
using PortalBuilder.PortalServices;

namespace obleRix.NavigationDesigner
{
	public class NewNavigationNodeCommand : AbstractCommand
	{
		public NewNavigationNodeCommand() : base()
		{
			CommandID = "NewNavigationNode";
		}
		public override object Run()
		{
			var designer = Owner as INavigationDesigner;
			var guidService = (IGUIDService)oXPortalServices.Services.GetService(typeof(IGUIDService));
			// When nothing is selected, it returns before any panel or dialog is created.
			if (designer.SelectedElement == null) return null;
			var pnl = new ucNewNode();
			pnl.Designer = designer;
			var dlg = oXWorkSpace.WorkSpace.CreateDialog(pnl);
			dlg.ShowWorkspaceDialog();
			return null;
		}
	}
}
