/*
 * Context menu entry that offers preview pages for a process node, registered under the
 * ProcessNode and NewProcessNode menus. BuildSubmenu creates a by-template and an empty-page
 * NodePageMenu for the preview page commands. Both are created with showDataGroups false and
 * receive the menu owner, and Run itself does nothing.
 */
using System;
using System.Text;
using PortalBuilder.IDE;
using PortalBuilder.Base;
using PortalBuilder.ProcessDesigner.Properties;

namespace PortalBuilder.ProcessDesigner
{
	/// <summary>
	/// Summary description for NodeNewPreviewPageMenu.
	/// </summary>
	[oXMenuItemAttribute("PortalBuilder\\ProcessDesigner\\ConextMenu\\ProcessNode\\PreviewPage\\",5)]
	[oXMenuItemAttribute("PortalBuilder\\ProcessDesigner\\ConextMenu\\NewProcessNode\\PreviewPage\\",3)]
	public class NodeNewPreviewPageMenu : AbstractSubmenuBuilder 
	{
		public NodeNewPreviewPageMenu()
        {
			this.Path = "PortalBuilder\\ProcessDesigner\\ConextMenu\\ProcessNode\\PreviewPage\\";
			this.Index = 5;
			this.Icon = Resource1.Select_Page_Blank;            

			this.Text = cydeNex.Language.GetString("STR_New_Preview_Page");            
            // Sets EndSeparator, which the other page entries in this document leave unset.
            this.EndSeparator = true;
        }

		~NodeNewPreviewPageMenu()
		{
		}

		public override IMenuCommand[] BuildSubmenu(object owner)
		{
			NodePageMenu w_ByTemplate = new NodePageMenu("IDE\\Pages\\PortalPreviewPage\\NewByWizard\\",false);
			w_ByTemplate.Text = cydeNex.Language.GetString("STR_By_Template");
			w_ByTemplate.Owner = owner;
			NodePageMenu w_Empty = new NodePageMenu("IDE\\Pages\\PortalPreviewPage\\Blank\\",false);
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
