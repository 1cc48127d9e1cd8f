/*
 * The field initializers fill in the creation time and the application domain's friendly name.
 * Both constructors keep these values, so the two constructors differ only in the level and the
 * message.
 */
using System;

namespace PortalBuilder.Base
{
    /// <summary>
    /// One log entry, stamped with the time and the application it was made in.
    /// </summary>
    [Serializable]
    public class CLogMessage : ILogMessage
    {
        /// <summary>
        /// Local time taken when the message object is created, not when a provider writes it.
        /// </summary>
        private DateTime m_DateTime = DateTime.Now;
        /// <summary>
        /// The parameterless constructor leaves the level at Info and the message empty.
        /// </summary>
        private LogLevelEnum m_LogType = LogLevelEnum.Info;
        /// <summary>
        /// The friendly name of the current AppDomain; for a desktop program's default domain this
        /// is the executable's file name.
        /// </summary>
        private string m_Application = AppDomain.CurrentDomain.FriendlyName;
        private string m_Message = string.Empty;

        public CLogMessage()
        {
        }

        public CLogMessage(LogLevelEnum logType, string message)
        {
            m_LogType = logType;
            m_Message = message;
        }

        public DateTime DateTime
        {
            get { return m_DateTime; }
            set { m_DateTime = value; }
        }

        public LogLevelEnum LogType
        {
            get { return m_LogType; }
            set { m_LogType = value; }
        }

        public string Application
        {
            get { return m_Application; }
            set { m_Application = value; }
        }

        public string Message
        {
            get { return m_Message; }
            set { m_Message = value; }
        }
    }
}
