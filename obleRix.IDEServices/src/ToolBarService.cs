/*
 * Toolbar service. Keeps one command tool strip per toolbar ID in a ToolBarCommandContainerEx and
 * places the strips on the host control the workspace gives it. Strips are built from a command
 * array, a single command or a toolbar command provider.
 */
using PortalBuilder.Base;
using PortalBuilder.IDE;
using PortalBuilder.IDEServices.Toolbar;
using System.Windows.Forms;

namespace PortalBuilder.IDEServices
{
	public class ToolBarService : AbstractService, IToolBarService
	{
		private ToolBarCommandContainerEx m_Container = new ToolBarCommandContainerEx();

		public ToolBarService():base()
		{
		}

		public override void InitilizeService(ConfigCollection config)
		{
			base.InitilizeService (config);
			m_IsInitalized = true;
		}

		#region IToolBarService Members

		public void AddToolBar(string toolBarID, IToolBarCommand[] toolBarCommands)
		{
			m_Container.AddToolBar(toolBarID, toolBarCommands);
		}

		/// <summary>
		/// Puts the command at the end of the strip of that ID, making the strip if there is none.
		/// </summary>
		public void Add(string toolBarID, IToolBarCommand toolBarCommand)
		{
			if (m_Container.ToolStrips.ContainsKey(toolBarID))
				m_Container.ToolStrips[toolBarID].AddCommand(toolBarCommand);
			else
				m_Container.AddToolBar(toolBarID, new IToolBarCommand[] { toolBarCommand });
		}

		public void Add(IToolBarCommandProvider commandProvider)
		{
			m_Container.Add(commandProvider);
		}

		public void Remove(string toolBarID)
		{
			m_Container.Remove(toolBarID);
		}

		public Control HostControl
		{
			get { return m_Container.HostControl; }
			set { m_Container.HostControl = value; }
		}

		#endregion
	}
}
