/*
 * Undo and redo items for adding an action to, or removing one from, a node transition's Actions
 * collection. Each item keeps the transition and the action it was made with. Undo applies the
 * inverse change and pushes the item onto the manager's redo list; Redo reapplies the change and
 * pushes the item back onto the undo list. Both hold RequireUndo false while changing the
 * collection and set it to true in finally. Any exception is shown in a message box, and in that
 * case the item is not moved to the other list.
 */
using System;
using PortalBuilder.Base;
using PortalBuilder.Base.Undo;
using PortalBuilder.IDE;
using PortalBuilder;
using PortalBuilder.Model;

namespace PortalBuilder.ProcessDesigner
{
	/// <summary>
	/// Summary description for ActionsUndoRedo.
	/// </summary>
	public class ActionAddUndoRedo : UndoRedoManager.UndoRedoStackItem
	{
		private INodeTransition m_NodeTransition;
		private IAction m_Action;

        public ActionAddUndoRedo(INodeTransition NodeTransition, IAction Action)
            : base(Action, "AddAction", "")
		{
			this.m_NodeTransition = NodeTransition;
			this.m_Action = Action;
		}

		~ActionAddUndoRedo()
		{
			this.m_Action = null;
		}

		public override void Undo(UndoRedoManager undoRedoManager)
		{
			try
			{
				undoRedoManager.RequireUndo = false;
				// With a null transition the collection is left alone, but the item still moves to
				// the redo list.
				if(this.m_NodeTransition!=null)
				{
					// The Contains check makes undo a no-op when the action is already gone, so
					// Remove is never called for an absent item.
					if(this.m_NodeTransition.Actions.Contains(this.m_Action))
						this.m_NodeTransition.Actions.Remove(this.m_Action);
				}
				undoRedoManager.AddToRedo(this);
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message,cydeNex.Language.GetString("STR_PROCESSES"));
			}
			finally
			{
				undoRedoManager.RequireUndo = true;
			}
		}

		public override void Redo(UndoRedoManager undoRedoManager)
		{
			try
			{
				undoRedoManager.RequireUndo = false;
				if(this.m_NodeTransition!=null)
				{
					this.m_NodeTransition.Actions.Add(this.m_Action);
				}
				undoRedoManager.AddToUndo(this);
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message,cydeNex.Language.GetString("STR_PROCESSES"));
			}
			finally
			{
				undoRedoManager.RequireUndo = true;
			}
		}
	}

	public class ActionRemoveUndoRedo : UndoRedoManager.UndoRedoStackItem
	{
		private INodeTransition m_NodeTransition;
		private IAction m_Action;

        public ActionRemoveUndoRedo(INodeTransition NodeTransition, IAction Action)
            : base(Action, "RemoveAction", "")
		{
			this.m_NodeTransition = NodeTransition;
			this.m_Action = Action;
		}

		~ActionRemoveUndoRedo()
		{
			this.m_Action = null;
		}

		public override void Undo(UndoRedoManager undoRedoManager)
		{
			try
			{
				undoRedoManager.RequireUndo = false;
				// Re-adds the same action object that the item was constructed with.
				if(this.m_NodeTransition!=null) 
				{
					this.m_NodeTransition.Actions.Add(this.m_Action);
				}
				undoRedoManager.AddToRedo(this);
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message,cydeNex.Language.GetString("STR_PROCESSES"));
			}
			finally
			{
				undoRedoManager.RequireUndo = true;
			}
		}

		public override void Redo(UndoRedoManager undoRedoManager)
		{
			try
			{
				undoRedoManager.RequireUndo = false;
				if(this.m_NodeTransition!=null)
				{
					if(this.m_NodeTransition.Actions.Contains(this.m_Action))
						this.m_NodeTransition.Actions.Remove(this.m_Action);
				}
				undoRedoManager.AddToUndo(this);
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message,cydeNex.Language.GetString("STR_PROCESSES"));
			}
			finally
			{
				undoRedoManager.RequireUndo = true;
			}
		}
	}
}
