/*
 * Workspace window contract wrapping one IWindowContent: a Title with TitleChanged, CloseWindow
 * taking a force flag and returning a bool, SelectWindow, and closing and selection events with
 * public OnWindowSelected and OnWindowDeselected methods.
 */
using System;
using System.ComponentModel;
namespace PortalBuilder.IDE
{

    public interface IWorkspaceWindow : IDisposable
    {
        #region Properties
        string Title { get; set; }
                
        IWindowContent WindowContent { get; }
        
        bool IsDisposed { get; }
        
        #endregion Properties
        
        #region Methods
        bool CloseWindow(bool force);
        
        void SelectWindow();
        #endregion Methods
        
        #region Events
        event EventHandler TitleChanged;
        
        /// <summary>
        /// A CancelEventHandler, so a handler can set e.Cancel to true to ask that the close be
        /// stopped.
        /// </summary>
        event CancelEventHandler WindowClosing;
        
        event EventHandler WindowClosed;
        
        void OnWindowSelected(EventArgs e);
        
        void OnWindowDeselected(EventArgs e);
        event EventHandler WindowSelected;
        
        event EventHandler WindowDeselected;

        #endregion Events
    }
}
