/*
 * Holds the publishing settings for a remoted type T, with defaults of TCP on localhost, port 0,
 * ServerActivate activation and a URI equal to T's simple type name; subclasses apply them in
 * RegisterRemoteObject.
 */
using System;

namespace PortalBuilder.Base
{
    /// <summary>
    /// Where and how a remoted object of type T is published: protocol, server, port, URI and
    /// activation type.
    /// </summary>
    public abstract class RemoteObject<T> where T : MarshalByRefObject
    {
        protected string m_Protocol = "TCP";
        protected string m_Server = "localhost";
        protected int m_Port = 0;
        /// <summary>
        /// typeof(T).Name has no namespace, so two types of the same name in different namespaces
        /// get the same default URI unless it is set.
        /// </summary>
        protected string m_ObjectUri = typeof(T).Name;
        protected ObjectActivationType m_ActivationType = ObjectActivationType.ServerActivate;

        public string Protocol
        {
            get { return m_Protocol; }
            set { m_Protocol = value; }
        }

        public string Server
        {
            get { return m_Server; }
            set { m_Server = value; }
        }

        public int Port
        {
            get { return m_Port; }
            set { m_Port = value; }
        }

        public string ObjectUri
        {
            get { return m_ObjectUri; }
            set { m_ObjectUri = value; }
        }

        public ObjectActivationType ActivationType
        {
            get { return m_ActivationType; }
            set { m_ActivationType = value; }
        }

        public abstract void RegisterRemoteObject();
    }
}
