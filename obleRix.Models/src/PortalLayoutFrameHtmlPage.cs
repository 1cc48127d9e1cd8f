using System;

namespace PortalBuilder.Model
{
    /// <summary>
    /// A frame that shows an HTML page, from an address or a file.
    /// </summary>
    [Serializable]
    public class PortalLayoutFrameHtmlPage : PortalLayoutFrame, IPortalLayoutFrameHtmlPage
    {
        protected string m_URL = string.Empty;
        protected string m_HTMLPageFileName = string.Empty;

        public PortalLayoutFrameHtmlPage()
        {
        }

        public string URL
        {
            get { return m_URL; }
            set { m_URL = value; }
        }

        public string HTMLPageFileName
        {
            get { return m_HTMLPageFileName; }
            set { m_HTMLPageFileName = value; }
        }
    }
}
