/*
 * Content hosted in an IWorkspaceWindow: a Control, a settable WorkspaceWindow, IsDirty with
 * DirtyChanged, IsReadOnly and IsViewOnly flags, and CloseContent returning a bool.
 */
using System;
using System.Windows.Forms;

namespace PortalBuilder.IDE
{
    public interface IWindowContent : IDisposable
    {
        
        Control Control { get; }
        IWorkspaceWindow WorkspaceWindow { get; set; }
        bool IsDirty { get; set; }
        bool IsReadOnly { get; }
        bool IsViewOnly { get; }
        
        event EventHandler DirtyChanged;
        bool CloseContent();
    }
}
