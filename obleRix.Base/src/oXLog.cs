using System;
using PortalBuilder.Base.Baseservices;

namespace PortalBuilder.Base
{
    /// <summary>
    /// Static access to the log service the host attaches; until one is attached a LogService of
    /// its own is created on first use.
    /// </summary>
    public sealed class oXLog
    {
        private static ILogService m_Log = null;
        private static object lockObj = new object();

        private oXLog()
        {
        }

        public static ILogService Log
        {
            get
            {
                if (m_Log == null)
                {
                    lock (lockObj)
                    {
                        if (m_Log == null)
                            m_Log = new LogService();
                    }
                }
                return m_Log;
            }
        }

        public static void AttachLogService(ILogService logService)
        {
            m_Log = logService;
        }
    }
}
