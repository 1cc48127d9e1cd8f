using System;

namespace PortalBuilder.Base
{
    /// <summary>
    /// Marks a field whose value the memento service saves and restores.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class MementoFieldAttribute : Attribute
    {
    }
}
