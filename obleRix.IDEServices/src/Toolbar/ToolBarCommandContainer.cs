/*
 * Tool-strip container docked at the top that holds one command strip per toolbar ID in its top
 * panel; the other three panels are hidden. Strips are built from a command array or from a
 * provider. Reusing an ID clears the existing strip instead of adding a second one. Removal takes
 * the strip out of the panel and the map before disposing it.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using PortalBuilder.IDE;

namespace PortalBuilder.IDEServices.Toolbar
{
	public class ToolBarCommandContainer : System.Windows.Forms.ToolStripContainer
	{
		private Dictionary<string, CommandToolStrip> m_ToolStrips = new Dictionary<string, CommandToolStrip>();

		public ToolBarCommandContainer():base()
		{
			InitializeComponent();
			this.Dock = DockStyle.Top;
			// Overrides the 35-pixel size set in InitializeComponent, leaving room for one
			// 25-pixel row of strips.
			this.Height = 25;
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.BottomToolStripPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.BottomToolStripPanel.Location = new System.Drawing.Point(0, 35);
			this.BottomToolStripPanel.Name = "";
			this.BottomToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.BottomToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
			this.BottomToolStripPanel.Size = new System.Drawing.Size(150, 0);
			this.BottomToolStripPanel.Visible = false;
			this.BottomToolStripPanelVisible = false;
			
			this.ContentPanel.Size = new System.Drawing.Size(150, 35);
			this.Dock = System.Windows.Forms.DockStyle.Top;
			this.LeftToolStripPanel.Dock = System.Windows.Forms.DockStyle.Left;
			this.LeftToolStripPanel.Location = new System.Drawing.Point(0, 0);
			this.LeftToolStripPanel.Name = "";
			this.LeftToolStripPanel.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.LeftToolStripPanel.RowMargin = new System.Windows.Forms.Padding(0, 3, 0, 0);
			this.LeftToolStripPanel.Size = new System.Drawing.Size(0, 35);
			this.LeftToolStripPanel.Visible = false;
			this.LeftToolStripPanelVisible = false;
			this.RightToolStripPanel.Dock = System.Windows.Forms.DockStyle.Right;
			this.RightToolStripPanel.Location = new System.Drawing.Point(150, 0);
			this.RightToolStripPanel.Name = "";
			this.RightToolStripPanel.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.RightToolStripPanel.RowMargin = new System.Windows.Forms.Padding(0, 3, 0, 0);
			this.RightToolStripPanel.Size = new System.Drawing.Size(0, 35);
			this.RightToolStripPanel.Visible = false;
			this.RightToolStripPanelVisible = false;
			this.Size = new System.Drawing.Size(150, 35);
			this.TopToolStripPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.TopToolStripPanel.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.TopToolStripPanel.Location = new System.Drawing.Point(0, 0);
			this.TopToolStripPanel.Name = "";
			this.TopToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.TopToolStripPanel.RenderMode = ToolStripRenderMode.Professional;
			this.TopToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
			this.TopToolStripPanel.Size = new System.Drawing.Size(150, 0);
			
			
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		public void AddToolBar(string toolBarID, IToolBarCommand[] toolBarCommands)
		{
			// A null or empty array is ignored entirely, so an existing strip keeps its old
			// buttons.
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
					this.TopToolStripPanel.Controls.Add(ts);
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
				this.TopToolStripPanel.Controls.Add(ts);
				m_ToolStrips.Add(commandProvider.ToolBarID, ts);
				// Changes the strip's order among the other strips in the top panel.
				ts.BringToFront();
			}
		}

		public void Remove(string toolBarID)
		{
			CommandToolStrip ts = null;
			if (m_ToolStrips.ContainsKey(toolBarID))
			{
				ts = m_ToolStrips[toolBarID];
				TopToolStripPanel.Controls.Remove(ts);
				m_ToolStrips.Remove(toolBarID);
				// Disposed only after it has left both the panel and the map.
				ts.Dispose();
				ts = null;
			}
		}
	}
}
