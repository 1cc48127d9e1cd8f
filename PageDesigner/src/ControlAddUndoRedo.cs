/*
 * Undo stack entry for adding a control to the page editor. Redo adds the stored control again
 * through the owning HTMLEditor and pushes this entry onto the undo stack. Undo deletes the
 * control and pushes the entry onto the redo stack. Both switch RequireUndo off while they change
 * the editor.
 */
using System;
using System.Windows.Forms;
using PortalBuilder.Base.Undo;

namespace PageDesigner
{
	
	public class ControlAddUndoRedo: UndoRedoManager.UndoRedoStackItem
	{
		private HTMLControl m_Control;
		
		public ControlAddUndoRedo(HTMLControl portalControl): base(portalControl, "AddControl", "")
		{
			m_Control = portalControl;
		}
		
		~ControlAddUndoRedo()
		{
			m_Control = null;
		}
		
		public override void Redo(UndoRedoManager undoRedoManager)
		{
			try
			{
				undoRedoManager.RequireUndo = false;
				
				HTMLEditor editor = undoRedoManager.Owner as HTMLEditor;
					
				editor.AddHTMLControl(m_Control);
				
				undoRedoManager.AddToUndo(this);
				
			} catch (Exception exc)
			{
				MessageBox.Show(exc.ToString());
			}
			
			finally
			{
				// The finally block sets RequireUndo back to true even when the editor call throws
				// and the catch has shown the exception.
				undoRedoManager.RequireUndo = true;
			}
		}
	
		
		public override void Undo(UndoRedoManager undoRedoManager)
		{
			try 
			{
				undoRedoManager.RequireUndo = false;
				
				HTMLEditor editor = undoRedoManager.Owner as HTMLEditor;
				
				editor.DeleteHTMLControl(m_Control);
				
				undoRedoManager.AddToRedo(this);
			}
			catch (Exception exc)
			{
				MessageBox.Show(exc.ToString());
			}
			
			finally
			{
				undoRedoManager.RequireUndo = true;
			}
		}
	}
}
