/*
 * Gives access to an UndoRedoManager through a read-only Manager property.
 */
using PortalBuilder.Base.Undo;

namespace PortalBuilder.IDE
{
    public interface IUndoRedoManager
    {
        UndoRedoManager Manager { get; }
    }

}
