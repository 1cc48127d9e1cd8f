namespace PortalBuilder.PortalServices
{
    /// <summary>
    /// GUID Service Provied GUID domain service
    /// </summary>
    public interface IGUIDService
    {
        /// <summary>
        /// Generate a GUID with the default length, this length is defined in configure file.
        /// </summary>
        /// <returns></returns>
        string GetGUID();
        /// <summary>
        /// Generate a GUID with defined length.
        /// </summary>
        /// <param name="length">The length.</param>
        /// <returns></returns>
        string GetGUID(int length);

        /// <summary>
        /// Gets the default length.
        /// </summary>
        /// <value>The default length.</value>
        int DefaultLength { get; }
    }
}
