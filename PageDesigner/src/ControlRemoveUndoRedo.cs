/*
 * Undo entry for a control removed in the page editor: Redo deletes the wrapped control through
 * the owning HTMLEditor and moves this same item onto the undo stack, while Undo adds the control
 * back and moves it onto the redo stack.
 */
using System;

using PortalBuilder.Base.Undo;

namespace PageDesigner
{
    public class ControlRemoveUndoRedo : UndoRedoManager.UndoRedoStackItem
    {
        private HTMLControl m_Control;

        /// <summary>
        /// The removed control is kept so that Undo can re-add the same instance.
        /// </summary>
        public ControlRemoveUndoRedo(HTMLControl portalControl): base(portalControl, "RemoveControl", "")
        {
            this.m_Control = portalControl;
        }

        ~ControlRemoveUndoRedo()
        {
            m_Control = null;
        }

        public override void Redo(UndoRedoManager undoRedoManager)
        {
            try
            {
                // RequireUndo stays off only while the editor call and stack push run; finally
                // turns it back on even if either throws.
                undoRedoManager.RequireUndo = false;
                HTMLEditor htmlEdit = undoRedoManager.Owner as HTMLEditor;
                htmlEdit.DeleteHTMLControl(m_Control);
                undoRedoManager.AddToUndo(this);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.ToString());
            }
            finally
            {
                undoRedoManager.RequireUndo = true;
            }
        }

        public override void Undo(UndoRedoManager undoRedoManager)
        {
            try
            {
                undoRedoManager.RequireUndo = false;
                HTMLEditor htmlEdit = undoRedoManager.Owner as HTMLEditor;
                htmlEdit.AddHTMLControl(m_Control);
                undoRedoManager.AddToRedo(this);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.ToString());
            }
            finally
            {
                undoRedoManager.RequireUndo = true;
            }
        }
    }
}
