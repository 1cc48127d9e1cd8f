namespace PortalBuilder.Base
{
    /// <summary>
    /// Interface um ein Log-Service zu implementieren
    /// </summary>
    public interface ILogService
    {
        /// <summary>
        /// Debug-Nachricht
        /// </summary>
        /// <param name="msg"></param>
        void Debug(string msg);
        /// <summary>
        /// Informations-Nachricht
        /// </summary>
        /// <param name="msg"></param>
        void Info(string msg);
        /// <summary>
        /// Warnungsnachricht
        /// </summary>
        /// <param name="msg"></param>
        void Warning(string msg);
        /// <summary>
        /// Error-Nachricht
        /// </summary>
        /// <param name="msg"></param>
        void Error(string msg);
        /// <summary>
        /// Fatale-Nachricht
        /// </summary>
        /// <param name="msg"></param>
        void Fatal(string msg);
        /// <summary>
        /// Generische Nachricht
        /// </summary>
        /// <param name="msg">Botschaft</param>
        /// <param name="logLevel">Klasse des Fehlers</param>
        void Write(string msg, LogLevelEnum logLevel);
        /// <summary>
        /// Übergebe ein LogMessage zur Ausgabe
        /// </summary>
        /// <param name="iLogMessage"></param>
        void Write(ILogMessage iLogMessage);
        /// <summary>
        /// Füge ein LogProvider hinzu
        /// </summary>
        /// <param name="iLogProvider">LogProvider</param>
        void AddLogProvider(ILogProvider iLogProvider);
    }
}
