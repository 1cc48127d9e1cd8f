namespace PortalBuilder.HelpEngine
{
    /// <summary>
    /// Plain data contract for one help request; every member is settable, so a request can be
    /// filled in step by step.
    /// </summary>
    public interface IHelpEntry
    {
        /// <summary>
        /// Sender of the help request
        /// </summary>
        string Sender
        {
            get;
            set;
        }

        /// <summary>
        ///  Help code specific for sender context
        /// </summary>
        string HelpCode
        {
            // Optional; an empty code asks for help on the sender in general.
            get;
            set;
        }

        /// <summary>
        /// Path to the help file
        /// </summary>
        string ChmFile
        {
            get;
            set;
        }

        /// <summary>
        /// Open the help in the IDE if possible
        /// </summary>
        bool OpenInIDE
        {
            // A request to open the help inside the environment, which may be unavailable.
            get;
            set;
        }

        /// <summary>
        /// Shows some help for a term which indicates the help entry.
        /// </summary>
        string Hint
        {
            get;
            set;
        }

    }
}
