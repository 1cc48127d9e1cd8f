/*
 * Disposable content for a workspace dialog: it supplies its control, the hosting dialog and the
 * size it asks for.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace PortalBuilder.IDE
{
    public interface IDialogContent : IDisposable
    {
        Control Control { get;}
        IWorkspaceDialog WorkspaceDialog { get; set; }
        Size DialogSize { get; }
    }
}
