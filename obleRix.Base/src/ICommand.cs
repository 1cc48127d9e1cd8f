using System;

namespace PortalBuilder.Base
{
    /// <summary>
    /// Extends IDisposable, so whoever creates a command through a factory is responsible for
    /// disposing it.
    /// </summary>
    public interface ICommand : IDisposable
    {
        #region Properties

        /// <summary>
        /// Ein Command besitzer
        /// </summary>
        object Owner { get; set; }

        /// <summary>
        /// CommandID eindeutige Identifizierung eines Commands
        /// </summary>
        string CommandID { get; set; }

        #endregion Properties

        #region methods
        /// <summary>
        /// Führt ein Command mit Rückgabewert aus
        /// </summary>
        /// <returns></returns>
        object Run();
        #endregion methods
    }
}
