/*
 * Top-level workspace contract holding the window content, pad and config pad collections, the
 * MainForm and an IWorkspaceLayout. Several members share their signatures with that layout:
 * ShowWindowContent, ShowPad, RedrawAllComponents, CreateDialog, ActivWindow and
 * ActivWindowChanged. PrepareToShow, Exit and the close calls cover the workspace's lifetime, and
 * pads can be looked up by name or by type.
 */
using System;
using System.Windows.Forms;
namespace PortalBuilder.IDE
{
    
    public interface IWorkspace : IDisposable
    {
        #region Properties
        
        string Title { get; set; }
        
        WindowContentCollection WindowContents { get; set; }
        PadContentCollection Pads { get; set; }
        IWorkspaceLayout WorkspaceLayout { get; set; }

        IWorkspaceWindow ActivWindow { get;}
        
        #endregion Properties
        
        #region Methods
        /// <summary>
        /// Returns the IWorkspaceWindow the content was placed in, with the same signature as
        /// IWorkspaceLayout.ShowWindowContent.
        /// </summary>
        IWorkspaceWindow ShowWindowContent(IWindowContent widowContent);
        
        void ShowPad(IPadContent padContent);
        
        void CloseWindowContent(IWindowContent windowContent);
        
        void CloseAllWindowContents();
        
        void RedrawAllComponents();

        void AddConfigPad(string configPath, IConfigPad configPad);

        bool Exit();

        void PrepareToShow();

        IPadContent GetPadContent(string padName);

        /// <summary>
        /// Overload that looks a pad up by its Type instead of by its name.
        /// </summary>
        IPadContent GetPadContent(System.Type padType);

        void ShowConfig();

        IWorkspaceDialog CreateDialog(IDialogContent dialogContent);
        #endregion Methods
        
        
        #region Events
        event EventHandler ActivWindowChanged;
        #endregion Events
        
        Form MainForm { get; }
        bool IsDirty { get; set; }
        ConfigPadCollection ConfigPads { get; }

    }
    
    
    
}
