/*
 * Holds the data of one help request as plain get/set storage behind IHelpEntry, with constructors
 * that chain so each fills the previous one's fields and then its own.
 */
namespace PortalBuilder.HelpEngine
{
    public class HelpEntry : IHelpEntry
    {
        /// <summary>
        /// Every string field starts empty, so a default-constructed entry returns empty strings,
        /// not null, until a setter assigns one.
        /// </summary>
        private string m_Sender = "";
        private string m_HelpCode = "";
        private string m_ChmFile = "";
        private string m_Hint = "";
        private bool m_OpenInIDE = false;

        public HelpEntry()
        {
        }

        /// <summary>
        /// Leaves ChmFile and Hint empty; callers set them through the properties.
        /// </summary>
        public HelpEntry(string sender, string helpCode)
            : this()
        {
            this.m_Sender = sender;
            this.m_HelpCode = helpCode;
        }

        /// <summary>
        /// Chains to the two-argument constructor first, so sender and help code are set before the
        /// IDE flag.
        /// </summary>
        public HelpEntry(string sender, string helpCode, bool openInIde)
            : this(sender, helpCode)
        {
            this.m_OpenInIDE = openInIde;
        }

        public string Sender
        {
            get
            {
                return m_Sender;
            }
            // Stores the value as given, so null can replace the empty default.
            set
            {
                m_Sender = value;
            }
        }

        public string HelpCode
        {
            get
            {
                return m_HelpCode;
            }
            set
            {
                m_HelpCode = value;
            }
        }

        public string ChmFile
        {
            get
            {
                return m_ChmFile;
            }
            set
            {
                m_ChmFile = value;
            }
        }

        public bool OpenInIDE
        {
            get
            {
                return m_OpenInIDE;
            }
            set
            {
                m_OpenInIDE = value;
            }
        }

        public string Hint
        {
            get
            {
                return m_Hint;
            }
            set
            {
                m_Hint = value;
            }
        }
    }
}
