/*
 * Context menu entry for update pages on a process node, at index 4 under ProcessNode and index 2
 * under NewProcessNode. Its submenu holds a by-template and an empty-page NodePageMenu built on
 * the select-page command paths with showDataGroups false. The menu owner is handed to each, so
 * picking one assigns the created page to that node, while Run on this entry returns null.
 */
using System;
using System.Text;
using PortalBuilder.IDE;
using PortalBuilder.Base;
using PortalBuilder.ProcessDesigner.Properties;

namespace PortalBuilder.ProcessDesigner
{
	/// <summary>
	/// Summary description for NodeNewUpdatePageMenu.
	/// </summary>
	[oXMenuItemAttribute("PortalBuilder\\ProcessDesigner\\ConextMenu\\ProcessNode\\UpdatePage\\",4)]
	[oXMenuItemAttribute("PortalBuilder\\ProcessDesigner\\ConextMenu\\NewProcessNode\\UpdatePage\\",2)]
	public class NodeNewUpdatePageMenu : AbstractSubmenuBuilder 
	{
		public NodeNewUpdatePageMenu()
		{
			this.Path = "PortalBuilder\\ProcessDesigner\\ConextMenu\\ProcessNode\\UpdatePage\\";
			this.Index = 4;
			this.Icon = Resource1.Preview_Page_Blank;            

			this.Text = cydeNex.Language.GetString("STR_New_Update_Page");
		}

		~NodeNewUpdatePageMenu()
		{
		}

		public override IMenuCommand[] BuildSubmenu(object owner)
		{
			NodePageMenu w_ByTemplate = new NodePageMenu("IDE\\Pages\\PortalSelectPage\\NewByWizard\\",false);
			w_ByTemplate.Text = cydeNex.Language.GetString("STR_By_Template");
			w_ByTemplate.Owner = owner;
			NodePageMenu w_Empty = new NodePageMenu("IDE\\Pages\\PortalSelectPage\\Blank\\",false);
			w_Empty.Text = cydeNex.Language.GetString("STR_Empty_Page");
			w_Empty.Owner = owner;
			return new IMenuCommand[]{w_ByTemplate,w_Empty};
		}
		public override object Run()
		{
			return null;
		}
	}
}
