/*
 * Context menu entry for inserting a page on a process node, registered by attribute under both
 * the ProcessNode and NewProcessNode menus. It does no work itself. BuildSubmenu returns two
 * NodePageMenu commands, one running the insert-page wizard command and one the blank insert-page
 * command. Each is given the menu owner so that its Run can attach the new page to that node.
 */
using System;
using System.Text;
using PortalBuilder.IDE;
using PortalBuilder.Base;
using PortalBuilder.ProcessDesigner.Properties;

namespace PortalBuilder.ProcessDesigner
{
	/// <summary>
	/// Summary description for NodeNewInsertPageMenu.
	/// </summary>
	[oXMenuItemAttribute("PortalBuilder\\ProcessDesigner\\ConextMenu\\ProcessNode\\InsterPage\\",3)]
    [oXMenuItemAttribute("PortalBuilder\\ProcessDesigner\\ConextMenu\\NewProcessNode\\InsterPage\\", 1)]
    public class NodeNewInsertPageMenu : AbstractSubmenuBuilder
    {
        public NodeNewInsertPageMenu()
        {
            this.Path = "PortalBuilder\\ProcessDesigner\\ConextMenu\\ProcessNode\\InsterPage\\";
            this.Index = 3;
            this.Icon = Resource1.Insert_Page_Blank;            
            
            this.Text = cydeNex.Language.GetString("STR_New_Insert_Page");
        }

        ~NodeNewInsertPageMenu()
        {
        }

        public override IMenuCommand[] BuildSubmenu(object owner)
        {
            NodePageMenu w_ByTemplate = new NodePageMenu("IDE\\Pages\\PortalInsertPage\\NewByWizard\\", true);
            w_ByTemplate.Text = cydeNex.Language.GetString("STR_By_Template");
            w_ByTemplate.Owner = owner;
            NodePageMenu w_Empty = new NodePageMenu("IDE\\Pages\\PortalInsertPage\\Blank\\", true);
            w_Empty.Text = cydeNex.Language.GetString("STR_Empty_Page");
            w_Empty.Owner = owner;
            return new IMenuCommand[] { w_ByTemplate, w_Empty };
        }

        /// <summary>
        /// Returns null because only the submenu entries act.
        /// </summary>
        public override object Run()
        {
            return null;
        }
    }
}
