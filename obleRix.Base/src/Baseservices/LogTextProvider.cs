/*
 * Writes log messages as text blocks to a file, after filtering them through the base provider's
 * CheckLevel. Initialize must run before Add, because it opens the writer. Close logs a final
 * message and then releases the writer.
 */
using System;
using System.IO;

namespace PortalBuilder.Base.Baseservices
{
	public class LogTextProvider : AbstractLogProvider
	{
		private TextWriter m_Writer;
		private string     m_LogFile = "evroRixLog.txt";

		public LogTextProvider()
		{
		}

        public override void Initialize()
        {
            m_IsInitialize = true;
            m_LogLevel = LogLevelEnum.All;
            m_Name = "Text Log";

            // Opens the file at the root of drive C with append set to false, so each Initialize
            // overwrites the previous log.
            m_Writer = new StreamWriter("C:\\" + m_LogFile, false);

            CLogMessage logSend = new CLogMessage(LogLevelEnum.Info, "Start loggin...");
            this.Add(logSend);
        }

        public override void Add(ILogMessage iLogMessage)
        {
            try
            {
                // Messages rejected by the level check are dropped. Any exception is swallowed
                // here, including one from a writer that Close has already released.
                if (!this.CheckLevel(iLogMessage.LogType))
                    return;

                string txt = "\nDate: {0}\nApplication: {1}\nType: {2}\nMessage: {3}\n";
                string msg = string.Format(txt, iLogMessage.DateTime, iLogMessage.Application, iLogMessage.LogType, iLogMessage.Message);

                m_Writer.WriteLine(msg);
                m_Writer.Flush();
            }
            catch
            { }
        }

		public override void Close()
		{
			CLogMessage logSend = new CLogMessage(LogLevelEnum.Info, "End loggin...");
			this.Add(logSend);

			try
			{
				m_Writer.Flush();
                m_Writer.Close();
                m_Writer.Dispose();
                m_Writer = null;
			}
			catch
			{}
		}
	}
}
