using System;

namespace PortalBuilder.Base
{
    /// <summary>
    /// Interface für die Hoststellung der eingerichteten Datenbankprovidern
    /// </summary>
    public interface IDBProviderHost
    {
        /// <summary>
        /// Two lookups exist: one by runtime Type for reflection-driven callers and one generic for
        /// typed access.
        /// </summary>
        IDBProvider GetProvider(Type providerType);
        TDBProvider GetProvider<TDBProvider>() where TDBProvider : class;
    }
}
