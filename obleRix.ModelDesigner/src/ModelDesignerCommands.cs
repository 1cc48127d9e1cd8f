using PortalBuilder.Base;
using PortalBuilder.IDE;
namespace PortalBuilder.ModelDesigner
{
    using static PortalBuilder.IDE.oXWorkSpace;
	/// <summary>
	/// Handles the "Cut" command ID that the menu, toolbar and shortcut all send to the factory.
	/// </summary>
	public class ModelDesignerCutCommand : PortalBuilder.Base.AbstractCommand
	{
		public ModelDesignerCutCommand() : base()
		{
			CommandID = "Cut";
		}

		/// <summary>
		/// Checks AllowCut again at run time, so a stale enabled button or menu item cannot cut
		/// when the designer forbids it.
		/// </summary>
		public override object Run()
		{
			IModelDesigner activeDesigner = null;
			if (WorkSpace.ActivWindow  != null)
			{
				activeDesigner = WorkSpace.ActivWindow.WindowContent as IModelDesigner;
				if (activeDesigner != null)
				{
					if (activeDesigner.AllowCut)
						activeDesigner.Cut();
				}
			}
			// Always returns null, whether or not anything was cut.
			return null;
		}
	}
	public class ModelDesignerPasteCommand : PortalBuilder.Base.AbstractCommand
	{
		public ModelDesignerPasteCommand() : base()
		{
			CommandID = "Paste";
		}

		/// <summary>
		/// Does nothing when there is no active window, it is not a model designer, or paste is not
		/// allowed.
		/// </summary>
		public override object Run()
		{
			IModelDesigner activeDesigner = null;
			if (WorkSpace.ActivWindow  != null)
			{
				activeDesigner = WorkSpace.ActivWindow.WindowContent as IModelDesigner;
				if (activeDesigner != null)
				{
					if (activeDesigner.AllowPaste)
						activeDesigner.Paste();
				}
			}
			return null;
		}
	}
	public class ModelDesignerDeleteCommand : PortalBuilder.Base.AbstractCommand
	{
		public ModelDesignerDeleteCommand() : base()
		{
			CommandID = "Delete";
		}

		/// <summary>
		/// Does nothing when there is no active window, it is not a model designer, or delete is
		/// not allowed.
		/// </summary>
		public override object Run()
		{
			IModelDesigner activeDesigner = null;
			if (WorkSpace.ActivWindow  != null)
			{
				activeDesigner = WorkSpace.ActivWindow.WindowContent as IModelDesigner;
				if (activeDesigner != null)
				{
					if (activeDesigner.AllowDelete)
						activeDesigner.Delete();
				}
			}
			return null;
		}
	}
	public class ModelDesignerCopyCommand : PortalBuilder.Base.AbstractCommand
	{
		public ModelDesignerCopyCommand() : base()
		{
			CommandID = "Copy";
		}

		/// <summary>
		/// Does nothing when there is no active window, it is not a model designer, or copy is not
		/// allowed.
		/// </summary>
		public override object Run()
		{
			IModelDesigner activeDesigner = null;
			if (WorkSpace.ActivWindow  != null)
			{
				activeDesigner = WorkSpace.ActivWindow.WindowContent as IModelDesigner;
				if (activeDesigner != null)
				{
					if (activeDesigner.AllowCopy)
						activeDesigner.Copy();
				}
			}
			return null;
		}
	}
	/// <summary>
	/// Unlike the undo toolbar button, this goes through IModelDesigner.Undo rather than an undo
	/// manager.
	/// </summary>
	public class ModelDesignerUndoCommand : PortalBuilder.Base.AbstractCommand
	{
		public ModelDesignerUndoCommand() : base()
		{
			CommandID = "Undo";
		}

		public override object Run()
		{
			IModelDesigner activeDesigner = null;
			if (WorkSpace.ActivWindow  != null)
			{
				activeDesigner = WorkSpace.ActivWindow.WindowContent as IModelDesigner;
				if (activeDesigner != null)
				{
					if (activeDesigner.AllowUndo)
						activeDesigner.Undo();
				}
			}
			return null;
		}
	}
	/// <summary>
	/// Unlike the redo toolbar button, this goes through IModelDesigner.Redo rather than an undo
	/// manager.
	/// </summary>
	public class ModelDesignerRedoCommand : PortalBuilder.Base.AbstractCommand
	{
		public ModelDesignerRedoCommand() : base()
		{
			CommandID = "Redo";
		}

		public override object Run()
		{
			IModelDesigner activeDesigner = null;
			if (WorkSpace.ActivWindow  != null)
			{
				activeDesigner = WorkSpace.ActivWindow.WindowContent as IModelDesigner;
				if (activeDesigner != null)
				{
					if (activeDesigner.AllowRedo)
						activeDesigner.Redo();
				}
			}
			return null;
		}
	}
}
