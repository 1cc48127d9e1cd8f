/*
 * Context-menu command for data views. It is enabled only when the element the menu was opened on
 * is an IDataViewGroup rather than a data group. When run, it passes that element to the command
 * factory under the name CreateViewPreviewPage and returns the factory's result.
 */
using System;
using PortalBuilder.Base;
using PortalBuilder.Model;
using PortalBuilder.IDE;
namespace PortalBuilder.IDEServices
{
	[oXMenuItemAttribute("PortalBulder\\DataGroupDesigner\\ConextMenu\\DataView\\CreateViewPreviewPage",1)]
	public class MenuCreateViewPreviewPage : AbstractMenuCommand
	{
		public MenuCreateViewPreviewPage()
		{
			Path = @"PortalBulder\DataGroupDesigner\ConextMenu\DataView\CreateViewPreviewPage";
			this.Index = 1;
			this.Text = cydeNex.Language.GetString("STR_Generate_ViewPreviewPage");
		}

		public override void OnParentPopup()
		{
			base.OnParentPopup();
			// Any other owner, including null, disables the command.
			if (m_Owner is IDataViewGroup)
			{
				this.IsEnabled = true;
			}
			else
				this.IsEnabled = false;
		}

		public override object  Run()
		{
			return tellaRio.Factory.ExecudeCommand("CreateViewPreviewPage", this.Owner);
		}
	}
}
