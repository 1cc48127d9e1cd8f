/*
 * Log provider that writes each message passing the base level check to the debug output as a
 * block of date, application, type and message lines. It counts as initialized from construction,
 * and its Initialize and Close do nothing.
 */
using System;

namespace PortalBuilder.Base.Baseservices
{
    public class LogVSIDEProvider : AbstractLogProvider
    {
        public LogVSIDEProvider()
        {
            m_IsInitialize = true;
            m_Name = "VSIDE Log";
        }

        #region ILogProvider Members

        public override void Close()
        {
        }

        public override void Initialize()
        {
        }

        public override void Add(ILogMessage iLogMessage)
        {

            try
            {
                // CheckLevel is the base class's filter; messages it rejects are dropped before
                // any formatting happens.
                if (!CheckLevel(iLogMessage.LogType))
                    return;
                string msg = "\nDate: {0}\nApplication: {1}\nType: {2}\nMessage: {3}\n";

                string outputMessage = string.Format(msg,
                    iLogMessage.DateTime, iLogMessage.Application, iLogMessage.LogType, iLogMessage.Message);

                // Errors from formatting or writing are swallowed below so that logging never
                // throws to its caller.
                System.Diagnostics.Debug.WriteLine(outputMessage);
            }
            catch
            {
                // logger must be run in any condition, that means
                // if cant write to log must be skiped
            }
        }

        #endregion
    }
}
