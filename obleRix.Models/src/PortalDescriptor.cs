using System;
using System.Xml.Serialization;

namespace PortalBuilder.Model
{
    /// <summary>
    /// What the portal's .pdsr file holds: the portal's name and description, the serializer that
    /// writes its parts and the main part file, relative to the descriptor. The portal itself is
    /// written into its own files, not into the descriptor.
    /// </summary>
    [Serializable]
    public class PortalDescriptor
    {
        private string m_Name = string.Empty;
        private string m_Description = string.Empty;
        private string m_SerializerType = null;
        private string m_PortalFile = string.Empty;
        private CPortal m_Portal = new CPortal();

        public PortalDescriptor()
        {
        }

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public string Description
        {
            get { return m_Description; }
            set { m_Description = value; }
        }

        public string SerializerType
        {
            get { return m_SerializerType; }
            set { m_SerializerType = value; }
        }

        public string PortalFile
        {
            get { return m_PortalFile; }
            set { m_PortalFile = value; }
        }

        [XmlIgnore]
        public CPortal Portal
        {
            get { return m_Portal; }
            set { m_Portal = value; }
        }
    }
}
