/*
 * Toggle toolbar item that, like the drop-down, holds a fixed array of commands. Init sizes the
 * array, AddToolBarCommand fills a slot, and Run does nothing.
 */
using PortalBuilder.IDE;
namespace PortalBuilder.ProcessDesigner
{
	/// <summary>
	/// Summary description for ToolBarToggle.
	/// </summary>
	public class ToolBarToggle :AbstractToolbarToggle
	{
		private IToolBarCommand[] m_Commands;
		public ToolBarToggle()
		{

		}
		public override IToolBarCommand[] Commands
		{
			get
			{
				return m_Commands;
			}
		}
		public override void Run()
		{

		}
		public void Init(int Size)
		{
			this.m_Commands = new IToolBarCommand[Size];
		}
		public void AddToolBarCommand(IToolBarCommand Command,int Position)
		{
			this.m_Commands[Position] = Command;
		}
	}
}
