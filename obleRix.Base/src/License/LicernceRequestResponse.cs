/*
 * Serializable licence messages: a request pairs a computer ID with an application, and a response
 * pairs an application with a key string.
 */
using System;

namespace PortalBuilder.Base.License
{
    [Serializable]
    public class LicenceReguest
    {
        private ComputerID m_ComputerID = null;
        private CApplication m_CApplication = null;

        /// <summary>
        /// Construcor
        /// nessesary for serializing
        /// </summary>
        public LicenceReguest()
        {
        }

        /// <summary>
        /// Both references are stored as given, without a null check.
        /// </summary>
        public LicenceReguest(ComputerID computerID, CApplication app)
        {
            m_ComputerID = computerID;
            m_CApplication = app;
        }

        public override string ToString()
        {
            // Joins the computer's text and the application ID with a newline; after the
            // parameterless constructor both fields are null, and this throws
            // NullReferenceException.
            return m_ComputerID.ToString() + "\n" + m_CApplication.AppID;
        }

        public ComputerID Computer
        {
            get { return m_ComputerID; }
        }

        public CApplication App
        {
            get { return m_CApplication; }
        }
    }


    [Serializable]
    public class LicenceResponse
    {
        private CApplication m_CApplication = null;
        string m_Key = null;
        public LicenceResponse(CApplication app, string key)
        {
            m_CApplication = app;
            m_Key = key;
        }

        public CApplication App
        {
            get { return m_CApplication; }
        }

        public string Key
        {
            get { return m_Key; }
        }

        public override string ToString()
        {
            // Uses the application's own ToString rather than its AppID. A null application or key
            // adds nothing, and the key follows a newline after its label.
            return "AppName: " + m_CApplication + "Key: \n" + m_Key;
        }
    }
}
