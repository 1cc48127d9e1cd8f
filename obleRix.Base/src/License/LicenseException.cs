using System;

namespace PortalBuilder.Base.License
{
    /// <summary>
    /// Raised by a licensed component that may not run without a licence; its message says why.
    /// </summary>
    public class LicenseException : Exception
    {
        public LicenseException(string message)
            : base(message)
        {
        }
    }
}
