using System;

namespace PortalBuilder.Base
{
    /// <summary>
    /// Base of the log providers: name, initialised flag and the accepted levels.
    /// </summary>
    public abstract class AbstractLogProvider : ILogProvider
    {
        protected bool m_IsInitialize = false;
        protected LogLevelEnum m_LogLevel = LogLevelEnum.All;
        protected string m_Name = string.Empty;

        public AbstractLogProvider()
        {
        }

        public bool IsInitialize
        {
            get { return m_IsInitialize; }
        }

        public LogLevelEnum LogLevel
        {
            get { return m_LogLevel; }
            set { m_LogLevel = value; }
        }

        public string Name
        {
            get { return m_Name; }
        }

        public abstract void Initialize();

        public abstract void Add(ILogMessage iLogMessage);

        public abstract void Close();

        /// <summary>
        /// True when the level is one of the flags this provider accepts.
        /// </summary>
        protected bool CheckLevel(LogLevelEnum logLevel)
        {
            return (m_LogLevel & logLevel) == logLevel;
        }
    }
}
