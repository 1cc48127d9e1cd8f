/*
 * Base for toolbar commands: derived classes supply Run, while the name, tooltip, enabled state
 * and image are stored here. Every setter raises PropertyChanged so a listener can refresh the
 * button.
 */
using System;
using System.Drawing;

namespace PortalBuilder.IDE
{
	/// <summary>
	/// Summary description for AbstractToolbarCommand.
	/// </summary>
	public abstract class AbstractToolbarCommand : IToolBarCommand
	{
		public AbstractToolbarCommand()
		{
		}

		public abstract void Run();

		private	EventHandler	PropertyChangedEvent;
		public event EventHandler PropertyChanged
		{
			add
			{
				PropertyChangedEvent += value;
			}
			remove
			{
				PropertyChangedEvent -= value;
			}
		}

		protected string m_Name = "";
		public virtual string Name
		{
			get
			{
				return m_Name;
			}
			set
			{
				m_Name = value;
				OnPropertyChanged();
			}
		}


		protected string m_ToolTip = "";
		public virtual string ToolTip
		{
			get
			{
				return m_ToolTip;
			}
			set
			{
				m_ToolTip = value;
				OnPropertyChanged();
			}
		}


		protected bool m_IsEnabled = true;
		public virtual bool IsEnabled
		{
			get
			{
				return m_IsEnabled;
			}
			set
			{
				m_IsEnabled = value;
				OnPropertyChanged();
			}
		}


		protected Image m_Image = null;
		public virtual Image Image
		{
			get
			{
				return m_Image;
			}
			set
			{
				m_Image = value;
				OnPropertyChanged();
			}
		}


		/// <summary>
		/// Fires with empty args and does not check whether the value actually changed, so
		/// listeners must re-read all four properties. With no subscribers nothing happens.
		/// </summary>
		protected void OnPropertyChanged()
		{
			if(PropertyChangedEvent != null)
				PropertyChangedEvent(this,System.EventArgs.Empty);
		}
	}
}
