/*
 * Supplies the process designer toolbar, identified as ProcessDesignerToolbar, as a fixed-size
 * array of commands.
 */
using PortalBuilder.IDE;
namespace PortalBuilder.ProcessDesigner
{
	/// <summary>
	/// Summary description for ToolBarCommandProvider.
	/// </summary>
	public class ToolBarCommandProvider : IToolBarCommandProvider
	{
		IToolBarCommand[] m_ToolbarCommands;
		public ToolBarCommandProvider()
		{
		}

		#region IToolBarCommandProvider Members

		public IToolBarCommand[] ToolBarCommands
		{
			get
			{
				return this.m_ToolbarCommands;
			}
		}

		public string ToolBarID
		{
			get
			{
				return "ProcessDesignerToolbar";
			}
		}

		#endregion

		#region IToolBarBuilder Members
		/// <summary>
		/// Init must be called before AddToolBarCommand; each call replaces the array, and slots
		/// never filled stay null. A position outside 0 to Size-1 makes SetValue throw.
		/// </summary>
		public void Init(int Size)
		{
			this.m_ToolbarCommands = new IToolBarCommand[Size];
		}
		public void AddToolBarCommand(IToolBarCommand Control,int Position)
		{
			this.m_ToolbarCommands.SetValue(Control,Position);
		}
		#endregion
	}
}
