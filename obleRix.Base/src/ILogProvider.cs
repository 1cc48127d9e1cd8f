/*
 * Declares a log sink contract that is initialized, carries a LogLevel, receives ILogMessage
 * entries and is closed.
 */
namespace PortalBuilder.Base
{
    /// <summary>
    /// Interface für einen Log-Provider
    /// </summary>
    public interface ILogProvider
    {
        void Initialize();

        bool IsInitialize { get; }

        LogLevelEnum LogLevel { get; set; }

        string Name { get; }

        void Add(ILogMessage iLogMessage);

        void Close();

    }
}
