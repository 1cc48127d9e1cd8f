/*
 * Keeps one command tool strip per toolbar ID and places each new strip on the host control when
 * one is set. A strip is filled either from a command array or from a provider. Re-adding an
 * existing ID reuses its strip after clearing the items. Removal detaches the strip and disposes
 * it. HostControl has to be set before strips are created, because strips made earlier are never
 * added to it afterwards.
 */
using System.Collections.Generic;

using System.Windows.Forms;
using PortalBuilder.IDE;

namespace PortalBuilder.IDEServices.Toolbar
{
	public class ToolBarCommandContainerEx
	{
		Dictionary<string, CommandToolStrip> m_ToolStrips = new Dictionary<string, CommandToolStrip>();
		Control m_HostControl = null;

		public ToolBarCommandContainerEx()
		{
		}

		public Dictionary<string, CommandToolStrip> ToolStrips
		{
			get { return m_ToolStrips; } 
		}

		public Control HostControl
		{
			get { return m_HostControl; }
			set
			{
				m_HostControl = value;
				// Strips made before there was a host are placed on it now.
				if (m_HostControl != null)
					foreach (CommandToolStrip ts in m_ToolStrips.Values)
						m_HostControl.Controls.Add(ts);
			}
		}

		public void AddToolBar(string toolBarID, IToolBarCommand[] toolBarCommands)
		{
			// A null or empty array does nothing: it neither creates a strip nor clears an
			// existing one.
			if (toolBarCommands != null && toolBarCommands.Length > 0)
			{
				CommandToolStrip ts = null;
				if (m_ToolStrips.ContainsKey(toolBarID))
				{
					ts = m_ToolStrips[toolBarID];
					CommandToolStrip.DisposeItems(ts.Items);
				}
				else
				{
					ts = new CommandToolStrip();
					if (HostControl != null)
					{
						HostControl.Controls.Add(ts);
					}

					ts.Dock = DockStyle.Left;
					m_ToolStrips.Add(toolBarID, ts);
				}

				foreach (IToolBarCommand tbc in toolBarCommands)
				{
					ts.AddCommand(tbc);
				}
			}
		}

		public void Add(IToolBarCommandProvider commandProvider)
		{
			CommandToolStrip ts = null;
			if (m_ToolStrips.ContainsKey(commandProvider.ToolBarID))
			{
				ts = m_ToolStrips[commandProvider.ToolBarID];
				CommandToolStrip.DisposeItems(ts.Items);
				foreach (IToolBarCommand command in commandProvider.ToolBarCommands)
					ts.AddCommand(command);
			}
			else
			{
				ts = new CommandToolStrip(commandProvider);
				if (HostControl != null)
				{
					HostControl.Controls.Add(ts);
				}
				m_ToolStrips.Add(commandProvider.ToolBarID, ts);
				// BringToFront changes the z-order, which decides the docking order among the
				// host's children.
				ts.BringToFront();
			}
		}

		public void Remove(string toolBarID)
		{
			CommandToolStrip ts = null;
			if (m_ToolStrips.ContainsKey(toolBarID))
			{
				ts = m_ToolStrips[toolBarID];
				if (HostControl != null)
				{
					HostControl.Controls.Remove(ts);
				}
				m_ToolStrips.Remove(toolBarID);
				// Disposed only after it has been taken out of both the host and the map.
				ts.Dispose();
				ts = null;
			}
		}
	}
}
