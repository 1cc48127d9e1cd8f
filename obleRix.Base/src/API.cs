/*
 * Exposes the Win32 kernel32 Beep function to managed code through P/Invoke.
 */
using System.Runtime.InteropServices;

namespace PortalBuilder.Base
{
    public class API
    {
        [DllImport("kernel32.dll")]
        public static extern bool Beep(
          uint dwFreq,
          uint dwDuration
        );
    }
}
