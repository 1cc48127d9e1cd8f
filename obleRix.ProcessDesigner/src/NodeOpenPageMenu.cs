/*
 * Context-menu command on a process node that opens the node's page. The item is enabled only
 * while its owner is a process node with a page, and running it passes that page to the page edit
 * command, run by name.
 */
using System;
using System.IO;
using System.Windows.Forms;
using PortalBuilder.Base;
using PortalBuilder.IDE;
using PortalBuilder;
using PortalBuilder.Model;

namespace PortalBuilder.ProcessDesigner
{
	/// <summary>
	/// Summary description for NodeOpenPage.
	/// </summary>
	[oXMenuItemAttribute("PortalBuilder\\ProcessDesigner\\ConextMenu\\ProcessNode\\OpenPage\\",1)]
	public class NodeOpenPageMenu : AbstractMenuCommand
	{
		public NodeOpenPageMenu()
		{
			// Path and Index repeat the values given in the class attribute.
			this.Path = "PortalBuilder\\ProcessDesigner\\ConextMenu\\ProcessNode\\OpenPage\\";
            this.Index = 1;
            this.Text = cydeNex.Language.GetString("STR_Open_Page");
            this.EndSeparator = true;			
		}

		~NodeOpenPageMenu()
		{
		}

		public override void OnParentPopup()
		{
			base.OnParentPopup();	
			// Any owner other than a process node, or a node without a page, leaves the item
			// disabled.
			IProcessNode item = this.m_Owner as IProcessNode;
            if (item != null && item.Page != null)
            {
                this.IsEnabled = true;
            }
            else
            {
                this.IsEnabled = false;
            }
		}

		/// <summary>
		/// Opens the node's page in its designer.
		/// </summary>
		public override object Run()
		{
			// The owner is cast directly, so Run needs the process node that OnParentPopup
			// checked; the page goes as the command's argument.
			return tellaRio.Factory.ExecudeCommand("IDE\\Pages\\Edit\\", ((IProcessNode)this.m_Owner).Page);
		}
	}
}
