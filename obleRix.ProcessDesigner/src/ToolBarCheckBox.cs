/*
 * Toolbar check box that, on Run, raises OnRun with an event-args object holding the Checked value
 * read at that moment. ToolBarCheckBoxEventArgs only stores that value and exposes it read-only,
 * so handlers see the state as of the call.
 */
using PortalBuilder.IDE;
namespace PortalBuilder.ProcessDesigner
{
	/// <summary>
	/// Summary description for ToolBarCheckBox.
	/// </summary>
	public class ToolBarCheckBox : AbstractToolbarCheckBox
	{
		public event ToolBarCheckBoxEventHandler OnRun = null;

		public ToolBarCheckBox()
		{
			this.Name = "ToolBarCheckBox";
		}

		public override void Run()
		{
			if(this.OnRun != null) this.OnRun(this,new ToolBarCheckBoxEventArgs(this.Checked));
		}
	}
	public delegate void ToolBarCheckBoxEventHandler(object sender,ToolBarCheckBoxEventArgs args);
	/// <summary>
	/// Summary description for ToolBarCheckBoxEventArgs.
	/// </summary>
	public class ToolBarCheckBoxEventArgs
	{
		bool m_Checked;
		public ToolBarCheckBoxEventArgs(bool Checked)
		{
			this.m_Checked = Checked;
		}

		public bool Checked
		{
			get
			{
				return m_Checked;
			}
		}
	}
}
