using System;

namespace PortalBuilder.Model
{
    /// <summary>
    /// A role of the portal's users.
    /// </summary>
    public interface IRole : IDisposable
    {
        int ID { get; set; }
        string Name { get; set; }
        string Description { get; set; }
        bool Active { get; set; }
    }
}
