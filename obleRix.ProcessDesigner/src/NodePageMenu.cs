/*
 * Base context menu command that creates a page through a command path and assigns it to a process
 * node. OnParentPopup enables the entry only while the owner is an IProcessNode. Run executes the
 * stored command with tellaRio.Factory and sets the node's Page when the result is an IPortalPage.
 * It returns that page, or null otherwise.
 */
using System;
using PortalBuilder.Base;
using PortalBuilder.IDE;
using PortalBuilder.Model;

namespace PortalBuilder.ProcessDesigner
{
	/// <summary>
	/// Summary description for NodePageMenu.
	/// </summary>
    public class NodePageMenu : AbstractMenuCommand
	{
		protected string m_Command="";
		protected object m_CommandOwner=null;
		protected bool m_ShowDataGroups=false;
		protected NodePageMenu()
		{
			this.Path = "PortalBuilder\\ProcessDesigner\\ConextMenu\\ProcessNode\\NewPage\\";
            this.Index = 2;
            this.Text = cydeNex.Language.GetString("STR_New_Page");
		}

		/// <summary>
		/// Chains to the protected constructor, so every instance starts with the New Page path,
		/// index and text; the submenu builders overwrite Text afterwards.
		/// </summary>
		public NodePageMenu(string command,bool showDataGroups):this()
		{
			this.m_Command = command;
			this.m_ShowDataGroups = showDataGroups;
		}

		~NodePageMenu()
		{
		}

		public override object Owner 
		{
			get
			{
				return base.Owner;
			}
			set
			{
				base.Owner = value;
			}
		}

		public override void OnParentPopup()
		{
			base.OnParentPopup();
			base.OnParentPopup ();
			IProcessNode item = this.m_Owner as IProcessNode;
            if (item != null)
            {
                this.IsEnabled = true;	
            }
            else
            {
                this.IsEnabled = false;
            }
		}

        public override object Run()
        {
			IProcessNode element = this.m_Owner as IProcessNode;
			IPortalPage page = null;
			if(element!=null)
			{
				page = tellaRio.Factory.ExecudeCommand(this.m_Command,this.m_CommandOwner) as IPortalPage;
				if(page!=null)
					element.Page = page;
			}
			return page;
		}
	}
}
