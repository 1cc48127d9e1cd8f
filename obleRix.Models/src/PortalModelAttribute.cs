using System;

namespace PortalBuilder.Model
{
    /// <summary>
    /// Marks a class as a model that the model factory registers when it scans an assembly.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class PortalModelAttribute : Attribute
    {
    }
}
