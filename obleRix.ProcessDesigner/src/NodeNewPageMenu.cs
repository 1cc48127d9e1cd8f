/*
 * Direct context menu command for a new portal page on a process node, registered at index 2 under
 * ProcessNode and index 0 under NewProcessNode. Unlike the insert, update and preview entries it
 * has no submenu. NodePageMenu.Run executes the new-page command and sets the result as the node's
 * page.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PortalBuilder.Base;
using PortalBuilder.IDE;
using PortalBuilder;
using PortalBuilder.Model;
using PortalBuilder.ProcessDesigner.Properties;

namespace PortalBuilder.ProcessDesigner
{
	/// <summary>
	/// Summary description for NodeNewPageMenu.
	/// </summary>
	[oXMenuItemAttribute("PortalBuilder\\ProcessDesigner\\ConextMenu\\ProcessNode\\NewPage\\",2)]
    [oXMenuItemAttribute("PortalBuilder\\ProcessDesigner\\ConextMenu\\NewProcessNode\\NewPage\\", 0)]
    public class NodeNewPageMenu : NodePageMenu
	{
		public NodeNewPageMenu():base("IDE\\Pages\\PortalPage\\New\\",false)
        {
			this.Path = "PortalBuilder\\ProcessDesigner\\ConextMenu\\ProcessNode\\NewPage\\";
            this.Index = 2;            
            this.Text = cydeNex.Language.GetString("STR_New_Page");            
            this.Icon = Resource1.New_Page_Blank;    
        }

		~NodeNewPageMenu()
		{
		}

		public override object Run()
		{
			return base.Run();
		}
	}
}
