/*
 * Contract for an editor window over one model. Each edit action pairs an Allow flag with a method
 * that returns bool. Saving has a cancelable Saving event and a Saved event, and SelectedElement
 * tracks the current selection.
 */
using System;
using PortalBuilder.Model;

namespace PortalBuilder.IDE
{
    public interface IModelDesigner: IWindowContent
    {
       
        IBaseModel Model{get;set;}
        string ModelType {get;}
        bool AllowUndo { get;}
        bool Undo();
        bool AllowRedo { get; }
        bool Redo();
        bool AllowCut { get; }
        bool Cut();
        bool AllowCopy { get; }
        bool Copy();
        bool AllowPaste { get; }
        bool Paste();
        bool AllowDelete { get; }
        bool Delete();
        bool Save();
        
        object SelectedElement { get; set; }
        event System.ComponentModel.CancelEventHandler Saving;
        event EventHandler Saved;
    }
}
