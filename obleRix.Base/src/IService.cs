/*
 * Declares a disposable named service with a lifecycle: initialization from a ConfigCollection, an
 * IsInitalized flag, unloading, and Initialize and Unload events.
 */
using System;

namespace PortalBuilder.Base
{
    public interface IService : IDisposable 
    {

        event EventHandler Initialize;
        event EventHandler Unload;

        #region properties

        string Name { get; set; }

        #endregion Properties

        #region Methods
        void InitilizeService(ConfigCollection config);

        bool IsInitalized { get; }

        void UnloadService();
        #endregion Methods
    }
}
