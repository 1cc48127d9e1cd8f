using System;

namespace PortalBuilder.Base
{
    /// <summary>
    /// Interface für eine Log-Message
    /// </summary>
    public interface ILogMessage
    {
        /// <summary>
        /// Zeit zu der die Logmeldung aufgetreten ist
        /// </summary>
        DateTime DateTime { get; set; }

        /// <summary>
        /// Features: Art der Nachricht
        /// <para>Z.B. Fehler/Warnung/Message</para>
        /// </summary>
        LogLevelEnum LogType { get; set; }

        /// <summary>
        /// Log-Mess Generierte Applikation
        /// </summary>
        string Application { get; set; }

        /// <summary>
        /// Log-Messsage 
        /// </summary>
        string Message { get; set; }
    }
}
