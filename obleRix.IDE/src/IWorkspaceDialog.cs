/*
 * Workspace dialog contract: an IDialogContent shown through ShowWorkspaceDialog, which returns a
 * DialogResult, plus title, description, icon, closing and closed events, and per-button control
 * through WorkspaceDialogButtons.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace PortalBuilder.IDE
{
    /// <summary>
    /// Each value is a distinct bit, so buttons combine with the | operator: OK | Cancel is 1 + 16
    /// = 17, and None (0) means no buttons.
    /// </summary>
    [Flags]
    public enum WorkspaceDialogButtons : ushort
    {
        None = 0,
        OK = 1,
        Apply = 2,
        Help = 4,
        Cancel = 16,
        Close = 256
    }

    public delegate void WorkspaceDialogEventHandler(object sender, WorkspaceDialogEventArgs e);

    public interface IWorkspaceDialog : IDisposable
    {
        event WorkspaceDialogEventHandler WorkspaceDialogClosing;
        event EventHandler WorkspaceDialogClosed;
        Icon Icon { get; set; }
        string Title { get; set; }
        string Description { get; set; }

        IDialogContent DialogContent { get; set; }
        DialogResult ShowWorkspaceDialog();
        void EnableButton(WorkspaceDialogButtons button, bool enable);
        void PreformClick(WorkspaceDialogButtons button);
    }
}
