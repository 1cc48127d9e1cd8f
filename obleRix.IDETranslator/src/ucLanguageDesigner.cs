/*
 * The IDE translator's document window. It hosts the language grid for the folder in
 * oXLanguageServices.Config["LanguagePath"]; a finished edit marks it dirty, and Save writes the
 * edited languages back to their files. It edits no model, so undo and the clipboard are never
 * allowed.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using PortalBuilder.IDE;

namespace obleRix.IDETranslator
{
    public class ucLanguageDesigner : UserControl, IModelDesigner
    {
        #region Private Fields
        /// <summary>
        /// Changed only through the IsDirty setter, so each change is followed by DirtyChanged.
        /// </summary>
        bool m_IsDirty = false;
        /// <summary>
        /// Null until the host assigns a window.
        /// </summary>
        IWorkspaceWindow m_WorkspaceWindow = null;
        LanguageDataGrid m_LanguageGrid;
        #endregion

        public ucLanguageDesigner()
        {
            Dock = DockStyle.Fill;
            // The grid loads its languages in its constructor, so oXLanguageServices.Config must
            // already hold "LanguagePath" when this designer is created.
            m_LanguageGrid = new LanguageDataGrid();
            Controls.Add(m_LanguageGrid);
            // This handler is the only place in the designer that sets IsDirty to true.
            m_LanguageGrid.CellEndEdit += new DataGridViewCellEventHandler(m_LanguageGrid_CellEndEdit);
        }

        #region Private methods
        /// <summary>
        /// The grid ends an edit only when a language column holds a change.
        /// </summary>
        void m_LanguageGrid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // The setter runs on each finished edit even when already dirty, so DirtyChanged is
            // raised again every time.
            IsDirty = true;
        }
        #endregion

        #region IWindowContent Members

        public Control Control
        {
            get { return this; }
        }

        public IWorkspaceWindow WorkspaceWindow
        {
            get
            {
                return m_WorkspaceWindow;
            }
            set
            {
                m_WorkspaceWindow = value;
                // The title is set only when a window is assigned. Setting null leaves the old
                // window's title as it was.
                if (m_WorkspaceWindow != null)
                    m_WorkspaceWindow.Title = "IDETranslator";
            }
        }

        public bool IsDirty
        {
            get
            {
                return m_IsDirty;
            }
            set
            {
                m_IsDirty = value;
                // Raised on every assignment, even when the value does not change.
                if (DirtyChanged != null)
                    DirtyChanged(this, EventArgs.Empty);
            }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public bool IsViewOnly
        {
            get { return false; }
        }

        public event EventHandler DirtyChanged;

        public bool CloseContent()
        {
            return true;
        }

        #endregion

        #region IModelDesigner Members

        public PortalBuilder.Model.IBaseModel Model
        {
            // No model is edited: the getter is always null and the setter discards its value.
            get { return null; }
            set { }
        }

        public string ModelType
        {
            get { return "IDETranslator"; }
        }

        public bool AllowUndo
        {
            get { return false; }
        }

        public bool Undo()
        {
            return false;
        }

        public bool AllowRedo
        {
            get { return false; }
        }

        public bool Redo()
        {
            return false;
        }

        public bool AllowCut
        {
            get { return false; }
        }

        public bool Cut()
        {
            return false;
        }

        public bool AllowCopy
        {
            get { return false; }
        }

        public bool Copy()
        {
            return false;
        }

        public bool AllowPaste
        {
            get { return false; }
        }

        public bool Paste()
        {
            return false;
        }

        public bool AllowDelete
        {
            get { return false; }
        }

        public bool Delete()
        {
            return false;
        }

        /// <summary>
        /// Writes every edited language to its file; a Saving handler can cancel.
        /// </summary>
        public bool Save()
        {
            // Cancel starts as false, so with no Saving handler the save goes ahead.
            CancelEventArgs args = new CancelEventArgs();
            if (Saving != null)
                Saving(this, args);
            if (args.Cancel)
                return false;
            // If the grid reports a failure, IsDirty stays true and Saved is not raised.
            if (!m_LanguageGrid.SaveLanguages())
                return false;
            // Cleared only after the write, so DirtyChanged fires before Saved.
            IsDirty = false;
            if (Saved != null)
                Saved(this, EventArgs.Empty);
            return true;
        }

        public object SelectedElement
        {
            // The grid's cells are never exposed as a selection. The getter is null and the setter
            // ignores its value.
            get { return null; }
            set { }
        }

        public event CancelEventHandler Saving;
        public event EventHandler Saved;

        #endregion
    }
}
