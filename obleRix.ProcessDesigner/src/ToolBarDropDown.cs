/*
 * Drop-down toolbar item whose Commands array is sized by Init and filled slot by slot through
 * AddButton. Commands is null until Init runs, Run does nothing, and an out-of-range position
 * throws.
 */
using PortalBuilder.IDE;
namespace PortalBuilder.ProcessDesigner
{
	/// <summary>
	/// Summary description for ToolBarDropDown.
	/// </summary>
	public class ToolBarDropDown : AbstractToolbarDropDown
	{
		IToolBarCommand[] m_Commands;

		public ToolBarDropDown()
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

		public void AddButton(IToolBarCommand toolBarButton,int Position)
		{
			this.m_Commands[Position] = toolBarButton;
		}
	}
}
