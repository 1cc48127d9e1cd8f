using System;
using System.Threading;
using System.Windows.Forms;

using PortalBuilder.Base;
using PortalBuilder.IDE;

using PortalBuilder.ModelDesigner.Properties;
using Pixel.Hooks;
using Timer = System.Windows.Forms.Timer;
namespace PortalBuilder.ModelDesigner
{
    using static PortalBuilder.IDE.cydeNex;
    using static PortalBuilder.IDE.oXWorkSpace;
	/// <summary>
	/// Supplies the seven model designer toolbar buttons and keeps their enabled state in step with
	/// the active window.
	/// </summary>
	public class ToolBarCommandProvider: IToolBarCommandProvider , IDisposable
	{
		IToolBarCommand[] m_Commands;
		IUndoRedoManager  m_UndoRedoManager;
		KeyboardHookComponent m_KeyboarHook;
		IModelDesigner    m_ModelDesigner;
		Timer m_Timer;
		public ToolBarCommandProvider()
		{
			m_UndoRedoManager = null;
			m_ModelDesigner = null;
			m_Timer  = null;
			// Indexes are fixed and used by position elsewhere: 0 save, 1 cut, 2 copy, 3 paste, 4
			// delete, 5 undo, 6 redo.
			m_Commands = new IToolBarCommand[7];
			m_Commands[0] = new SaveButton();
			m_Commands[1] = new CutButton();
			m_Commands[2] = new CopyButton();
			m_Commands[3] = new PasteButton();
			m_Commands[4] = new DeleteButton();
			m_Commands[5] = new UndoButton();
			m_Commands[6] = new RedoButton();
			// The provider stays subscribed to this static event until Dispose unsubscribes.
			WorkSpace.ActivWindowChanged += new EventHandler(WorkSpace_ActivWindowChanged);
		}

		/// <summary>
		/// Shortcut keys only act while Control is held, and each one is checked against the same
		/// Allow flag or button state the toolbar uses.
		/// </summary>
		private void m_KeyboarHook_OnKeyDown(object sender, Pixel.Hooks.KeybordHookEventArgs e)
		{
			if (e.Control)
			{
				// Undo and redo go through the buttons, so they depend on the enabled state last
				// set from the undo manager.
				if (e.Key == Keys.Z)
				{
					// Undo...
					if (m_Commands[5].IsEnabled)
						m_Commands[5].Run();
				}
				else if (e.Key == Keys.Y)
				{
					// Redo...
					if (m_Commands[6].IsEnabled)
						m_Commands[6].Run();
				}
				else if(e.Key == Keys.X)
				{
					if (m_ModelDesigner != null)
					{
						if (m_ModelDesigner.AllowCut)
							tellaRio.Factory.ExecudeCommand("Cut", null);
					}
				}
				else if(e.Key == Keys.C)
				{
					if (m_ModelDesigner != null)
					{
						if (m_ModelDesigner.AllowCopy)
							tellaRio.Factory.ExecudeCommand("Copy", null);
					}
				}
				else if(e.Key == Keys.V)
				{
					if (m_ModelDesigner != null)
					{
						if (m_ModelDesigner.AllowPaste)
							tellaRio.Factory.ExecudeCommand("Paste", null);
					}
				}
				else if (e.Key == Keys.Delete)
				{
					if (m_ModelDesigner != null)
					{
						if (m_ModelDesigner.AllowDelete)
							tellaRio.Factory.ExecudeCommand("Delete", null);
					}
				}
			}
		}

		/// <summary>
		/// Rebinds everything to the newly active window: old undo subscription and keyboard hook
		/// are released first, so a stale designer never receives events.
		/// </summary>
		private void WorkSpace_ActivWindowChanged(object sender, EventArgs e)
		{
			IModelDesigner activeDesigner;
			// Unsubscribing before clearing the field keeps the previous manager from calling back
			// into this provider.
			if (m_UndoRedoManager != null)
				m_UndoRedoManager.Manager.UndoRedoChange -= new EventHandler(Manager_UndoRedoChange);
			m_UndoRedoManager        = null;
			if (m_KeyboarHook != null)
				m_KeyboarHook.UnInstall();
			m_ModelDesigner = null;
			if (WorkSpace.ActivWindow != null)
			{
				activeDesigner = WorkSpace.ActivWindow.WindowContent as IModelDesigner;
				if (activeDesigner != null)
				{
					m_Commands[0].IsEnabled = true;

					// The cut button follows AllowCut here and in OnTimer, as the Ctrl+X
					// shortcut does.
					m_Commands[1].IsEnabled = activeDesigner.AllowCut;
					m_Commands[2].IsEnabled = activeDesigner.AllowCopy;
					m_Commands[3].IsEnabled = activeDesigner.AllowPaste;
					m_Commands[4].IsEnabled = activeDesigner.AllowDelete;
					m_ModelDesigner = activeDesigner;
					if (m_KeyboarHook != null)
						m_KeyboarHook.Install();
					// Copy, paste and delete state can change without an event, so it is polled
					// while a designer is active.
					StartTimer();
				}
				// Undo and redo are only refreshed here when the designer also manages undo;
				// otherwise buttons 5 and 6 are disabled.
				if (activeDesigner is IUndoRedoManager)
				{
					m_UndoRedoManager        = activeDesigner as IUndoRedoManager;
					m_Commands[5].IsEnabled  = m_UndoRedoManager.Manager.AllowUndo;
					m_Commands[6].IsEnabled  = m_UndoRedoManager.Manager.AllowRedo;
					m_UndoRedoManager.Manager.UndoRedoChange += new EventHandler(Manager_UndoRedoChange);
				}
				else
				{
					m_Commands[5].IsEnabled  = false;
					m_Commands[6].IsEnabled  = false;
				}
			}
			else
			{
				// With no active window, every button is disabled and polling stops.
				m_Commands[0].IsEnabled = false;

				m_Commands[1].IsEnabled = false;
				m_Commands[2].IsEnabled = false;
				m_Commands[3].IsEnabled = false;
				m_Commands[4].IsEnabled = false;
				m_Commands[5].IsEnabled = false;
				m_Commands[6].IsEnabled = false;
				StopTimer();
			}
		}

		/// <summary>
		/// Runs only while subscribed, which WorkSpace_ActivWindowChanged ties to a non-null
		/// m_UndoRedoManager.
		/// </summary>
		private void Manager_UndoRedoChange(object sender, EventArgs e)
		{
			m_Commands[5].IsEnabled  = m_UndoRedoManager.Manager.AllowUndo;
			m_Commands[6].IsEnabled  = m_UndoRedoManager.Manager.AllowRedo;
		}

		/// <summary>
		/// Starts at most one timer; a second call while it runs does nothing. It first fires after
		/// 1000 ms, then every 1000 ms.
		/// </summary>
		private void StartTimer()
		{
			if (m_Timer == null)
			{
				m_Timer = new Timer();
				m_Timer.Interval = 1000;
				m_Timer.Tick += delegate { OnTimer(null); };
				m_Timer.Start();
			}
		}
		/// <summary>
		/// Disposing and clearing the field lets a later StartTimer create a fresh timer.
		/// </summary>
		private void StopTimer()
		{
			if (m_Timer != null)
			{
				m_Timer.Dispose();
				m_Timer = null;
			}
		}
		/// <summary>
		/// Runs on the UI thread, which owns the toolbar buttons, once a second.
		/// </summary>
		private void OnTimer(object obj)
		{
			IModelDesigner designer = m_ModelDesigner;
			if (designer != null)
			{
				m_Commands[1].IsEnabled =	designer.AllowCut;
				m_Commands[2].IsEnabled =	designer.AllowCopy;
				m_Commands[3].IsEnabled =	designer.AllowPaste;
				m_Commands[4].IsEnabled =	designer.AllowDelete;
			}
			else
			{
				m_Commands[1].IsEnabled = false;
				m_Commands[2].IsEnabled = false;
				m_Commands[3].IsEnabled = false;
				m_Commands[4].IsEnabled = false;
			}
		}
		#region IToolBarCommandProvider Members

		public PortalBuilder.IDE.IToolBarCommand[] ToolBarCommands
		{
			get 
			{
				return m_Commands;
			}
		}

		public string ToolBarID
		{
			get 
			{
				// Identifier the IDE uses to find this toolbar.
				return "ModelDesignerToolbar";
			}
		}
		#endregion

		#region IDisposable Members

		/// <summary>
		/// Releases the keyboard hook and the polling timer.
		/// </summary>
		public void Dispose()
		{
			WorkSpace.ActivWindowChanged -= new EventHandler(WorkSpace_ActivWindowChanged);
			if (m_KeyboarHook != null)
			{
				m_KeyboarHook.UnInstall();
				m_KeyboarHook.Dispose();
			}
			m_KeyboarHook = null;
			StopTimer();
		}

		#endregion
	}
	
	public class SaveButton : AbstractToolbarButton
	{
		public SaveButton()
		{
			this.Name      ="Save";
			this.Image     =IDEHelper.GetImageFromResources("Save.png",this.GetType().Assembly);
			this.ToolTip   ="STR_SAVE_TOOLTIP";
			this.IsEnabled = false;
			m_Image        = Resource1.Save;
		}

		public override void Run()
		{
			tellaRio.Factory.ExecudeCommand("SavePortal",null);
			// The confirmation is shown after the SavePortal command returns, whatever that
			// command did.
			MessageBox.Show(PortalBuilder.IDE.oXWorkSpace.WorkSpace.MainForm,Language.GetString("STR_PortalSaved_Msg"),WorkSpace.Title,MessageBoxButtons.OK,MessageBoxIcon.Information);
		}
	}
	public class CopyButton : AbstractToolbarButton
	{
		public CopyButton()
		{
			this.Name		="Copy";
			this.IsEnabled	= false;
			m_Image			= Resource1.CopyHS;
		}
		public override void Run()
		{
			tellaRio.Factory.ExecudeCommand("Copy",null);
		}
	}
	public class PasteButton : AbstractToolbarButton
	{
		public PasteButton()
		{
			this.Name		="Paste";
			this.IsEnabled	= false;
			m_Image			= Resource1.PasteHS;
		}
		public override void Run()
		{
			tellaRio.Factory.ExecudeCommand("Paste",null);
		}
	}
	public class CutButton : AbstractToolbarButton
	{
		public CutButton()
		{
			this.Name		="Cut";
			this.IsEnabled	= false;
			m_Image			= Resource1.CutHS;
		}
		public override void Run()
		{
			tellaRio.Factory.ExecudeCommand("Cut",null);
		}
	}

	public class UndoButton : AbstractToolbarButton
	{
		public UndoButton()
		{
			m_Image         = null;
			m_Name          = "Undo";
			m_ToolTip       = "STR_UNDO_TOOLTIP";
			this.IsEnabled  = false;
			m_Image         = Resource1.undo;
		}

		/// <summary>
		/// Acts on the active window only if it manages undo; otherwise nothing happens.
		/// </summary>
		public override void Run()
		{
			if (WorkSpace.ActivWindow  != null)
			{
				IUndoRedoManager activeDesigner = WorkSpace.ActivWindow.WindowContent as IUndoRedoManager;
				if (activeDesigner != null)
				{
					activeDesigner.Manager.Undo();
				}
			}
		}
	}
	public class RedoButton : AbstractToolbarButton
	{
		public RedoButton()
		{
			m_Image         = null;
			m_Name          = "Redo";
			m_ToolTip       = "STR_REDO_TOOLTIP";
			this.IsEnabled  = false;
			m_Image         = Resource1.redo;
		}

		/// <summary>
		/// Acts on the active window only if it manages undo; otherwise nothing happens.
		/// </summary>
		public override void Run()
		{
			if (WorkSpace.ActivWindow  != null)
			{
				IUndoRedoManager activeDesigner = WorkSpace.ActivWindow.WindowContent as IUndoRedoManager;
				if (activeDesigner != null)
				{
					activeDesigner.Manager.Redo();
				}
			}
		}
	}

	public class DeleteButton : AbstractToolbarButton
	{
		public DeleteButton()
		{
			m_Image         = null;
			m_Name          = "Delete";
			m_ToolTip       = "STR_DELETE_TOOLTIP";
			this.IsEnabled  = false;
			m_Image         = Resource1.Cancel_16;
		}
		public override void Run()
		{
			tellaRio.Factory.ExecudeCommand("Delete",null);
		}
	}
}
