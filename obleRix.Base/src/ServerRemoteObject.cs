/*
 * Publishes type T as a .NET Remoting service on a TCP or HTTP server channel.
 * RegisterRemoteObject first makes sure a channel exists for the protocol and port. It then
 * registers T either as a well-known server-activated type under ObjectUri or as a
 * client-activated type.
 */
using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Remoting.Channels.Http;
using System.Runtime.Serialization.Formatters;
using System.Collections;

namespace PortalBuilder.Base
{
    public class ServerRemoteObject<T> : RemoteObject<T> where T : MarshalByRefObject
    {
        /// <summary>
        /// Used only for server activation: SingleCall makes a new T per call, while Singleton
        /// shares one instance.
        /// </summary>
        protected WellKnownObjectMode m_ObjectMode = WellKnownObjectMode.SingleCall;
        
       public ServerRemoteObject()
       {
       
       }

       public ServerRemoteObject(string protocol,string server,int port,string objectUri, WellKnownObjectMode objectMode)
       : this()
       {
           m_Protocol = protocol;
           m_Server = server;
           m_Port = port;
           m_ObjectUri = objectUri;
           m_ObjectMode = objectMode;
       }

       public ServerRemoteObject(string protocol, string server, int port, string objectUri, WellKnownObjectMode objectMode,ObjectActivationType activationType)
           :this(protocol,server,port,objectUri,objectMode)
        {
            m_ActivationType = activationType;
        }


        public  WellKnownObjectMode ObjectMode
        {
               get{ return m_ObjectMode;}
               set{m_ObjectMode=value;}
        }
        

        public override void RegisterRemoteObject()
        {
            RegisterChannal();
            
            // An activation type other than these two registers no service, though the channel is
            // still opened.
            if ( ActivationType==ObjectActivationType.ServerActivate)
            {
               RemotingConfiguration.RegisterWellKnownServiceType(typeof(T), ObjectUri, ObjectMode);
            }
			else if ( ActivationType==ObjectActivationType.ClientActivate)
			{	
			   RemotingConfiguration.RegisterActivatedServiceType(typeof(T));
			}
        }

        

        protected virtual void RegisterChannal()
        {
            // The name, for example tcp:8080, identifies the channel, so objects sharing a
            // protocol and port reuse the one already registered.
            string channelName = Protocol.ToLower() + ":" + Port.ToString();
            IChannel tmp = ChannelServices.GetChannel(channelName);
            if (tmp==null)
            {
                BinaryServerFormatterSinkProvider sinkProvider = new BinaryServerFormatterSinkProvider();
                // The Low filter level restricts which types the binary formatter will deserialize
                // from incoming calls.
                sinkProvider.TypeFilterLevel = TypeFilterLevel.Low;
                IDictionary props = new Hashtable();
                props["port"] = m_Port;
	            props["ChannelName"]= Protocol.ToLower() + ":" + Port.ToString() ;
                IChannel channel =null;
                // Protocol is compared case-insensitively, so tcp and Tcp both select the TCP
                // channel.
                if (Protocol.ToUpper() == "TCP")
                {
                    channel = new TcpServerChannel(channelName, m_Port,  sinkProvider);
                }
                else if (Protocol.ToUpper() == "HTTP")
                {
                    channel = new HttpServerChannel(channelName, m_Port, sinkProvider);
                }
                ChannelServices.RegisterChannel(channel);
            }
        }
    }
}
