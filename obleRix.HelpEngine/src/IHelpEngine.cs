/*
 * Contract for help engines: call Initialize before use, then Show opens help for an entry or for
 * a sender and help code.
 */
namespace PortalBuilder.HelpEngine
{
    /// <summary>
    /// Implementations expose readiness and file paths and show help for a request given as an
    /// entry, an object sender or a string sender.
    /// </summary>
    public interface IHelpEngine
    {
        /// <summary>
        /// Indicating whether this help engine is initialized
        /// </summary>
        bool IsInitialize
        {
            // Read-only here; only the implementation decides when the engine counts as
            // initialized.
            get;
        }

        /// <summary>
        /// Path to the CHM file
        /// </summary>
        string ChmFilePath
        {
            get;
        }

        /// <summary>
        /// Path to the HelpConvert application
        /// </summary>
        string HelpConvPath
        {
            get;
        }

        /// <summary>
        /// Initialize the helpEngine.
        /// </summary>
        void Initialize();

        /// <summary>
        /// Show the help for a specific help code.
        /// </summary>
        /// <param name="helpEntry">helpEntry containing all needet Information for find the help</param>
        void Show(IHelpEntry helpEntry);

        /// <summary>
        /// Show the help for a specific help code of a special object.
        /// </summary>
        /// <param name="sender">Sender of the help context</param>
        /// <param name="helpCode">Optionall help code specific for sender context</param>
        void Show(object sender, string helpCode);

        /// <summary>
        /// Show the help for a specific help code of a special object.
        /// </summary>
        /// <param name="sender">Sender of the help context</param>
        /// <param name="helpCode">Optionall help code specific for sender context</param>
        void Show(string sender, string helpCode);
    }
}
