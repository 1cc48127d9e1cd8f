/*
 * XmlTextReader subclass whose constructors all set XmlResolver to null, so DTDs and other
 * external resources are not resolved. Each instance is numbered from a shared static counter, and
 * creation and Close are written to the debug output.
 */
using System.Xml;
using System.IO;
using System.Diagnostics;

namespace PortalBuilder.XMLSerializer
{
    public class CPortalXMLReader : XmlTextReader
    {
        public CPortalXMLReader()
            : base()
        { 
            XmlResolver = null;
            m_InstanceCount++;
            Debug.WriteLine(string.Format("Instance {0} Created", m_InstanceCount));
            m_Instance = m_InstanceCount;
        }

        public CPortalXMLReader(Stream input)
            : base(input)
        { 
            XmlResolver = null;
            m_InstanceCount++;
            Debug.WriteLine(string.Format("Instance {0} Created", m_InstanceCount));
            m_Instance = m_InstanceCount;
        }

        public CPortalXMLReader(TextReader input)
            : base(input)
        { 
            XmlResolver = null;
            m_InstanceCount++;
            Debug.WriteLine(string.Format("Instance {0} Created", m_InstanceCount));
            m_Instance = m_InstanceCount;
        }

        /// <summary>
        /// Every constructor increments this, and the new value becomes that instance's m_Instance,
        /// so the first reader created is instance 1.
        /// </summary>
        private static int m_InstanceCount = 0;
        private int m_Instance = 0;    

        public override void Close()
        {
            base.Close();
            Debug.WriteLine(string.Format("Instance {0} Closed", m_Instance));
        }
    }
}
