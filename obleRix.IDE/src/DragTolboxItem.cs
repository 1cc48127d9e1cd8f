/*
 * Wraps a toolbox item for a drag operation. Dispose only drops the reference, after which
 * TolboxItem returns null.
 */
namespace PortalBuilder.IDE
{
	/// <summary>
	/// Summary description for DragTolboxItem.
	/// </summary>
	public class DragTolboxItem : System.IDisposable
	{
		private IToolboxItem m_ToolBoxItem = null;

		public DragTolboxItem(IToolboxItem item)
		{
			m_ToolBoxItem = item;
		}

		~DragTolboxItem()
		{
			this.Dispose();
		}


		#region IDisposable Members

		public IToolboxItem TolboxItem
		{
			get
			{
				return m_ToolBoxItem;
			}
		}

		public void Dispose()
		{
			m_ToolBoxItem = null;
		}

		#endregion
	}
}
