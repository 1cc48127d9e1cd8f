using System;

namespace PortalBuilder.Base
{
    /// <summary>
    /// Result of a service call; it carries the same object, success flag and exception as a
    /// database provider's result.
    /// </summary>
    [Serializable]
    public class ServiceReturn<T> : DBProviderReturn<T>
    {
        public ServiceReturn()
        {
        }
    }
}
