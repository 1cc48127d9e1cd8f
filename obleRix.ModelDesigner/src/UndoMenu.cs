using System;

using PortalBuilder.Base;
using PortalBuilder.IDE;
using PortalBuilder.ModelDesigner.Properties;
namespace PortalBuilder.ModelDesigner
{
    using static PortalBuilder.IDE.cydeNex;
    using static PortalBuilder.IDE.oXWorkSpace;
	/// <summary>
	/// Undo comes first in the Edit menu; the path and index in the attribute match the
	/// constructor.
	/// </summary>
	[oXMenuItem("PortalBuider\\MainMenu\\Edit\\Undo\\", 0)]
	public class Undomenu : AbstractMenuCommand
	{
		public Undomenu() : base()
		{
			this.Path	    ="PortalBuider\\MainMenu\\Edit\\Undo\\";
			this.Index		= 0;
			this.Text       = Language.GetString("STR_UNDO");
			m_Icon			= Resource1.undo;
		}

		#region AbstractMenuCommand Members

		/// <summary>
		/// Routes through the registered Undo command, which checks AllowUndo again before acting.
		/// </summary>
		public override object Run()
		{
			// Run the undo command
			return tellaRio.Factory.ExecudeCommand("Undo",null);
		}

		/// <summary>
		/// Enabled state is worked out each time the Edit menu opens, so it reflects the window
		/// that is active at that moment.
		/// </summary>
		public override void OnParentPopup()
		{
			base.OnParentPopup ();
			IModelDesigner activeDesigner = null;
			if (WorkSpace.ActivWindow  != null)
			{
				if (WorkSpace.ActivWindow.WindowContent is IModelDesigner)
				{
					activeDesigner = WorkSpace.ActivWindow.WindowContent as IModelDesigner;
					// A window that is not a model designer, or no window at all, leaves the item
					// disabled.
					this.IsEnabled = activeDesigner.AllowUndo;
				}
				else
					this.IsEnabled = false;
			}
			else
				this.IsEnabled = false;
		}

		#endregion
	}
	/// <summary>
	/// The end separator puts a divider after Redo, between the undo group and the clipboard items.
	/// </summary>
	[oXMenuItem("PortalBuider\\MainMenu\\Edit\\Redo\\", 1)]
	public class Redomenu : AbstractMenuCommand
	{
		public Redomenu() : base()
		{
			this.Path	    ="PortalBuider\\MainMenu\\Edit\\Redo\\";
			this.Index		= 1;
			this.Text       = Language.GetString("STR_Redo");
			m_Icon			= Resource1.redo;
			m_EndSeparator  = true;
		}

		#region AbstractMenuCommand Members

		public override object Run()
		{
			// Run the redo command
			return tellaRio.Factory.ExecudeCommand("Redo",null);
		}

		/// <summary>
		/// The base OnParentPopup is not called here, unlike in the other Edit items.
		/// </summary>
		public override void OnParentPopup()
		{
			IModelDesigner activeDesigner = null;
			if (WorkSpace.ActivWindow  != null)
			{
				if (WorkSpace.ActivWindow.WindowContent is IModelDesigner)
				{
					activeDesigner = WorkSpace.ActivWindow.WindowContent as IModelDesigner;
					this.IsEnabled = activeDesigner.AllowRedo;
				}
				else
					this.IsEnabled = false;
			}
			else
				this.IsEnabled = false;
		}

		#endregion

	}
	/// <summary>
	/// Cut, copy and paste paths have no trailing separator, unlike the Undo and Redo paths.
	/// </summary>
	[oXMenuItem("PortalBuider\\MainMenu\\Edit\\Cut", 2)]
	public class Cutmenu : AbstractMenuCommand
	{
		public Cutmenu() : base()
		{
			this.Path	    ="PortalBuider\\MainMenu\\Edit\\Cut";
			this.Index		= 2;
			this.Text       = Language.GetString("STR_Cut");
			m_Icon			= Resource1.CutHS;
		}

		#region AbstractMenuCommand Members

		public override object Run()
		{
			// Run the cut command
			return tellaRio.Factory.ExecudeCommand("Cut",null);
		}

		/// <summary>
		/// Enabled only when the active window is a model designer that allows cut.
		/// </summary>
		public override void OnParentPopup()
		{
			base.OnParentPopup ();
			IModelDesigner activeDesigner = null;
			if (WorkSpace.ActivWindow  != null)
			{
				if (WorkSpace.ActivWindow.WindowContent is IModelDesigner)
				{
					activeDesigner = WorkSpace.ActivWindow.WindowContent as IModelDesigner;
					this.IsEnabled = activeDesigner.AllowCut;
				}
				else
					this.IsEnabled = false;
			}
			else
				this.IsEnabled = false;
		}

		#endregion
	}
	[oXMenuItem("PortalBuider\\MainMenu\\Edit\\Copy", 3)]
	public class Copymenu : AbstractMenuCommand
	{
		public Copymenu() : base()
		{
			this.Path	    ="PortalBuider\\MainMenu\\Edit\\Copy";
			this.Index		= 3;
			this.Text       = Language.GetString("STR_Copy");
			m_Icon			= Resource1.CopyHS;
		}

		#region AbstractMenuCommand Members

		public override object Run()
		{
			// Run the copy command
			return tellaRio.Factory.ExecudeCommand("Copy",null);
		}

		/// <summary>
		/// Enabled only when the active window is a model designer that allows copy.
		/// </summary>
		public override void OnParentPopup()
		{
			base.OnParentPopup ();
			IModelDesigner activeDesigner = null;
			if (WorkSpace.ActivWindow  != null)
			{
				if (WorkSpace.ActivWindow.WindowContent is IModelDesigner)
				{
					activeDesigner = WorkSpace.ActivWindow.WindowContent as IModelDesigner;
					this.IsEnabled = activeDesigner.AllowCopy;
				}
				else
					this.IsEnabled = false;
			}
			else
				this.IsEnabled = false;
		}

		#endregion
	}
	[oXMenuItem("PortalBuider\\MainMenu\\Edit\\Paste", 4)]
	public class Pastemenu : AbstractMenuCommand
	{
		public Pastemenu() : base()
		{
			this.Path	    ="PortalBuider\\MainMenu\\Edit\\Paste";
			this.Index		= 4;
			this.Text       = Language.GetString("STR_Paste");
			m_Icon			= Resource1.PasteHS;
		}

		#region AbstractMenuCommand Members

		public override object Run()
		{
			// Run the paste command
			return tellaRio.Factory.ExecudeCommand("Paste",null);
		}

		/// <summary>
		/// Enabled only when the active window is a model designer that allows paste.
		/// </summary>
		public override void OnParentPopup()
		{
			base.OnParentPopup ();
			IModelDesigner activeDesigner = null;
			if (WorkSpace.ActivWindow  != null)
			{
				if (WorkSpace.ActivWindow.WindowContent is IModelDesigner)
				{
					activeDesigner = WorkSpace.ActivWindow.WindowContent as IModelDesigner;
					this.IsEnabled = activeDesigner.AllowPaste;
				}
				else
					this.IsEnabled = false;
			}
			else
				this.IsEnabled = false;
		}

		#endregion
	}
	[oXMenuItem("PortalBuider\\MainMenu\\Edit\\Delete", 5)]
	public class Deletemenu : AbstractMenuCommand
	{
		public Deletemenu() : base()
		{
			this.Path	    ="PortalBuider\\MainMenu\\Edit\\Delete";
			this.Index		= 5;
			this.Text       = Language.GetString("STR_Delete");
			m_Icon			= Resource1.Cancel_16;
			// The begin separator puts a divider before Delete, setting it apart from the
			// clipboard items.
			m_BeginSeparator = true;
		}

		#region AbstractMenuCommand Members

		public override object Run()
		{
			// Run the delete command
			return tellaRio.Factory.ExecudeCommand("Delete",null);
		}

		/// <summary>
		/// Enabled only when the active window is a model designer that allows delete.
		/// </summary>
		public override void OnParentPopup()
		{
			base.OnParentPopup ();
			IModelDesigner activeDesigner = null;
			if (WorkSpace.ActivWindow  != null)
			{
				if (WorkSpace.ActivWindow.WindowContent is IModelDesigner)
				{
					activeDesigner = WorkSpace.ActivWindow.WindowContent as IModelDesigner;
					this.IsEnabled = activeDesigner.AllowDelete;
				}
				else
					this.IsEnabled = false;
			}
			else
				this.IsEnabled = false;
		}

		#endregion
	}
}
