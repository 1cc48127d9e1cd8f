/*
 * Disposable container that shows one property editor, exposes it, closes it, and raises a
 * cancelable EditorClosing event.
 */
using System;
using System.ComponentModel;
namespace PortalBuilder.IDE
{
    public interface IModelPropertyEditorHost : IDisposable
    {
        void ShowEditor(IModelPropertyEditor editor);
        IModelPropertyEditor ModelPropertyEditor { get;}
        void CloseEditor();
        event CancelEventHandler EditorClosing;
    }
}
