/*
 * Toolbar button whose Run raises OnRun with itself as sender and empty event args, and does
 * nothing when no handler is attached.
 */
using System;
using PortalBuilder.IDE;
namespace PortalBuilder.ProcessDesigner
{
	public delegate void OnToolBarControlRunHandler(object sender,EventArgs args);
	/// <summary>
	/// Summary description for ToolBarButton.
	/// </summary>
	public class ToolBarButton: AbstractToolbarButton
	{
		public event OnToolBarControlRunHandler OnRun=null;
		public ToolBarButton()
		{
			this.Name="ToolBarButton";
		}

		public override void Run()
		{
		
			if(this.OnRun!=null)this.OnRun(this,new EventArgs());
		}
	}
}
