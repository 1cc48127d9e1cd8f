namespace PortalBuilder.Base
{
    /// <summary>
    /// Interface für ein DBHost Provider
    /// </summary>
    public interface IDBHostProvider
    {
        #region Properties
        /// <summary>
        /// Settable, so the host can be injected into an object after construction rather than
        /// through its constructor.
        /// </summary>
        IDBProviderHost DBProviders { get; set; }
        #endregion Properties

    }
}
