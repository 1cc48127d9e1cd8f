/*
 * Context-menu command for data groups. It is enabled only when the element the menu was opened on
 * is an IDataGroup. When run, it passes that element to the command factory under the name
 * CreateSelectPage and returns the factory's result.
 */
using System;
using PortalBuilder.Base;
using PortalBuilder.Model;
using PortalBuilder.IDE;

namespace PortalBuilder.IDEServices
{
	[oXMenuItemAttribute("PortalBulder\\DataGroupDesigner\\ConextMenu\\DataGroup\\CreateSelectPage",3)]
	public class MenuCreateSelectPage : AbstractMenuCommand
	{
		public MenuCreateSelectPage()
		{
			Path = @"PortalBulder\DataGroupDesigner\ConextMenu\DataGroup\CreateSelectPage";
			this.Index = 1;
			this.Text = cydeNex.Language.GetString("STR_Generate_SelectPage");
		}

		public override void OnParentPopup()
		{
			base.OnParentPopup();
			// Any other owner, including null, disables the command.
			if (m_Owner is IDataGroup)
			{
				this.IsEnabled = true;
			}
			else
				this.IsEnabled = false;
		}

		public override object Run()
		{
			return tellaRio.Factory.ExecudeCommand("CreateSelectPage" , this.Owner);
		}	
	}
}
