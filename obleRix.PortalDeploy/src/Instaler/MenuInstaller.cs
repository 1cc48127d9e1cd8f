/*
 * Registers a Tools menu command for portal deployment, enabled only while a portal is loaded;
 * running it opens the deploy dialog in the workspace and shows any exception in a message box.
 */
using System;
using System.Windows.Forms;

using PortalBuilder.Base;
using PortalBuilder.IDE;
using PortalBuilder.Base.License;


namespace PortalBuilder.Instaler
{
	[CommandAttribute("Portal.Deploy")]
	[oXMenuItemAttribute("PortalBuider\\MainMenu\\Tools\\PortalDeploy\\", 30)]
	public class MenuInstaller : AbstractMenuCommand
	{
			public MenuInstaller()
		{
			Path = "PortalBuider\\MainMenu\\Tools\\PortalDeploy\\";
			Index = 30;
			Text  = cydeNex.Language.GetString("STR_PORTAL_DEPLOY");
		}

		~MenuInstaller()
		{

		}
		
		public override void OnParentPopup()
		{
			base.OnParentPopup ();
			// Rechecked on each parent popup, so the item follows the current portal.
			if(oXPortalManager.Manager.Portal!=null)
				IsEnabled = true;
			else
				IsEnabled = false;
		}

		public override object Run()
		{
			try
			{
				IWorkspaceDialog dialog;

				dialog = oXWorkSpace.WorkSpace.CreateDialog(new PortalBuilder.PortalDeploy.PortalDeployDialog());
				dialog.ShowWorkspaceDialog ();

			}
			catch(LicenseException license)
			{
				// License errors show only their message; others show full details.
				MessageBox.Show( license.Message, AppDomain.CurrentDomain.FriendlyName, MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.ToString());
			}

		  return null;
		}
	}
}
