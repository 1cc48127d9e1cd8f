/*
 * Layout contract that an IWorkspace attaches to and detaches from; it shows, hides, activates and
 * unloads pads, places window contents, exposes the ActivWindow with ActivWindowChanged, and
 * creates dialogs.
 */
using System;
namespace PortalBuilder.IDE
{
	public interface IWorkspaceLayout
	{
        void Attach(IWorkspace workspace);
        void Detach();
        IWorkspaceWindow ActivWindow { get; }
                
        void ShowPad(IPadContent padContent);
        void HidePad(IPadContent padContent);
        bool IsPadVisible(IPadContent padContent);
        
        void ActivatePad(IPadContent padContent);
        /// <summary>
        /// Overload that selects the pad by name instead of by instance.
        /// </summary>
        void ActivatePad(string padName);
        void UnloadPad(IPadContent padContent);
        void RedrawAllComponents();
        IWorkspaceWindow ShowWindowContent(IWindowContent windowContent);
        
        event EventHandler ActivWindowChanged;

        IWorkspaceDialog CreateDialog(IDialogContent dialogContent);
	}

}
