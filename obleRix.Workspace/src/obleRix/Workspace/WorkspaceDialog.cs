/*
 * Modal form that shows one IDialogContent filling the area between an optional description label
 * at the top and a right-to-left row of buttons at the bottom. Its client size is the content's
 * DialogSize plus the description and button heights, recomputed whenever the content or the
 * description changes. Every button goes through PreformClick. Only the OK button yields
 * DialogResult.OK; Apply, Help, Close and Cancel all yield Cancel. At first only OK and Cancel are
 * visible, and EnableButton reveals the others. WorkspaceDialogClosed is raised from OnFormClosed
 * after any close.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PortalBuilder.IDE;

namespace obleRix.Workspace
{
    /// <summary>
    /// Modal dialog hosting a dialog content above a row of buttons. A button asks the closing
    /// listeners first; the dialog closes unless one of them cancels.
    /// </summary>
    public class WorkspaceDialog : Form, IWorkspaceDialog
    {
        private IDialogContent m_DialogContent = null;
        private Label m_Description;
        private Panel m_ContentPanel;
        private FlowLayoutPanel m_ButtonPanel;
        private Button m_OK;
        private Button m_Cancel;
        private Button m_Close;
        private Button m_Apply;
        private Button m_Help;

        public event WorkspaceDialogEventHandler WorkspaceDialogClosing;
        public event EventHandler WorkspaceDialogClosed;

        public WorkspaceDialog(IDialogContent dialogContent)
        {
            m_Description = new Label();
            m_Description.Dock = DockStyle.Top;
            m_Description.Visible = false;
            m_ContentPanel = new Panel();
            m_ContentPanel.Dock = DockStyle.Fill;
            m_ButtonPanel = new FlowLayoutPanel();
            m_ButtonPanel.Dock = DockStyle.Bottom;
            m_ButtonPanel.FlowDirection = FlowDirection.RightToLeft;
            m_ButtonPanel.Height = 36;
            // Buttons flow right to left, so from the right edge they run Close, Help, Apply,
            // Cancel, OK. With the three optional ones hidden, OK sits left of Cancel.
            m_Close = AddButton("STR_Close", WorkspaceDialogButtons.Close);
            m_Close.Visible = false;
            m_Help = AddButton("STR_Help", WorkspaceDialogButtons.Help);
            m_Help.Visible = false;
            m_Apply = AddButton("STR_Apply", WorkspaceDialogButtons.Apply);
            m_Apply.Visible = false;
            m_Cancel = AddButton("STR_Cancel", WorkspaceDialogButtons.Cancel);
            m_OK = AddButton("STR_OK", WorkspaceDialogButtons.OK);
            // The Fill panel is added first, so the Bottom button row and the Top description are
            // docked before it and the panel fills what remains.
            Controls.Add(m_ContentPanel);
            Controls.Add(m_Description);
            Controls.Add(m_ButtonPanel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            // The content is set last, after the button row has its height, because FitContent
            // reads that height.
            DialogContent = dialogContent;
        }

        private Button AddButton(string textID, WorkspaceDialogButtons button)
        {
            Button b = new Button();
            b.Text = cydeNex.Language.GetString(textID);
            // The lambda captures this call's button value, so each button reports its own value
            // to PreformClick.
            b.Click += delegate { PreformClick(button); };
            m_ButtonPanel.Controls.Add(b);
            return b;
        }

        public string Title
        {
            get { return Text; }
            set { Text = value; }
        }

        public string Description
        {
            get { return m_Description.Text; }
            set
            {
                m_Description.Text = value;
                // An empty or null description hides the label, and FitContent then leaves no room
                // for it.
                m_Description.Visible = !string.IsNullOrEmpty(value);
                FitContent();
            }
        }

        public IDialogContent DialogContent
        {
            get { return m_DialogContent; }
            set
            {
                // The old content's control is removed but not disposed. Setting null leaves an
                // empty panel and keeps the current size.
                m_ContentPanel.Controls.Clear();
                m_DialogContent = value;
                if (m_DialogContent == null)
                    return;
                m_DialogContent.Control.Dock = DockStyle.Fill;
                m_ContentPanel.Controls.Add(m_DialogContent.Control);
                FitContent();
                // The back reference is handed over only after the control is in the panel and the
                // form is sized.
                m_DialogContent.WorkspaceDialog = this;
            }
        }

        // The content gets its size below the description, when there is one, and above the buttons.
        private void FitContent()
        {
            if (m_DialogContent == null)
                return;
            Size size = m_DialogContent.DialogSize;
            int description = string.IsNullOrEmpty(m_Description.Text) ? 0 : m_Description.Height;
            // Example: a DialogSize of 400x300, a description label 23 pixels high and the
            // 36-pixel button row give a client size of 400x359.
            ClientSize = new Size(size.Width, description + size.Height + m_ButtonPanel.Height);
        }

        public DialogResult ShowWorkspaceDialog()
        {
            // The dialog is owned by the main form only when a workspace exists and its form is
            // visible. Otherwise it is shown with no owner.
            if (oXWorkSpace.WorkSpace != null && oXWorkSpace.WorkSpace.MainForm.Visible)
                return ShowDialog(oXWorkSpace.WorkSpace.MainForm);
            return ShowDialog();
        }

        public void EnableButton(WorkspaceDialogButtons button, bool enable)
        {
            Button b = GetButton(button);
            // A button value with no matching button is ignored.
            if (b == null)
                return;
            b.Enabled = enable;
            // The Close button shows only where a content asks for it; Apply and Help show once
            // a content asks for them, and stay while disabled.
            if (b == m_Close)
                b.Visible = enable;
            else if (enable && (b == m_Apply || b == m_Help))
                b.Visible = true;
        }

        public void PreformClick(WorkspaceDialogButtons button)
        {
            // Cancel starts false. Each listener sees and can overwrite the same args, so the
            // value left by the last listener decides.
            WorkspaceDialogEventArgs e = new WorkspaceDialogEventArgs(false, button);
            if (WorkspaceDialogClosing != null)
                WorkspaceDialogClosing(this, e);
            if (e.Cancel)
                return;
            DialogResult = button == WorkspaceDialogButtons.OK ? DialogResult.OK : DialogResult.Cancel;
            Close();
        }

        private Button GetButton(WorkspaceDialogButtons button)
        {
            if (button == WorkspaceDialogButtons.OK)
                return m_OK;
            if (button == WorkspaceDialogButtons.Cancel)
                return m_Cancel;
            if (button == WorkspaceDialogButtons.Close)
                return m_Close;
            if (button == WorkspaceDialogButtons.Apply)
                return m_Apply;
            if (button == WorkspaceDialogButtons.Help)
                return m_Help;
            return null;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            // Closing through the title bar box does not go through PreformClick, so
            // WorkspaceDialogClosing is not raised then. This closed event is still raised after
            // every close.
            if (WorkspaceDialogClosed != null)
                WorkspaceDialogClosed(this, EventArgs.Empty);
        }
    }
}
