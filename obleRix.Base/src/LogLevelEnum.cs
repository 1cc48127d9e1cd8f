using System;

namespace PortalBuilder.Base
{
    /// <summary>
    /// In this flags enum each level is its own bit, and All (65535) sets all of the low 16 bits.
    /// </summary>
    [Flags]
     public enum LogLevelEnum
    {
        Debug = 1,
        Info = 2,
        Success = 4,
        Warning = 8,
        Error = 16,
        Fatal = 32,
        All = 65535
    }
}
