/*
 * The window that the property editor factory shows a control's property editor in: the editor
 * fills it above an OK button; closing asks EditorClosing, which the editor's tabs use to apply
 * what closing adds (a label, a mandatory validator).
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PortalBuilder.IDE;

namespace PortalBuilder.PropertyEditors
{
    public class FrmPropertyEditorHost : Form, IModelPropertyEditorHost
    {
        private IModelPropertyEditor m_Editor = null;

        public event CancelEventHandler EditorClosing;

        public FrmPropertyEditorHost()
        {
            Button btnOK = new Button();
            btnOK.Text = cydeNex.Language.GetString("STR_OK");
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Dock = DockStyle.Bottom;
            Controls.Add(btnOK);
            AcceptButton = btnOK;
            Size = new Size(520, 420);
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
        }

        public IModelPropertyEditor ModelPropertyEditor
        {
            get { return m_Editor; }
        }

        public void ShowEditor(IModelPropertyEditor editor)
        {
            m_Editor = editor;
            editor.EditorHost = this;
            editor.Control.Dock = DockStyle.Fill;
            Controls.Add(editor.Control);
            editor.Control.BringToFront();
            Text = editor.Description;
            ShowDialog();
        }

        public void CloseEditor()
        {
            Close();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            CancelEventArgs args = new CancelEventArgs(e.Cancel);
            if (EditorClosing != null)
                EditorClosing(this, args);
            e.Cancel = args.Cancel;
            base.OnFormClosing(e);
        }
    }
}
