using System;

namespace PortalBuilder.Base.Undo
{
    /// <summary>
    /// Marks a property whose changes the undo/redo manager does not record.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class NotUndoablePropertyAttribute : Attribute
    {
    }
}
