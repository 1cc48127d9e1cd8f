/*
 * Adds property change notification to context-bound objects through .NET Remoting interception.
 * Marking a class with PropertyChangedAttribute puts a PropertyChangedProperty into the context
 * created for each new instance. That property wraps the object in a PropertyChangedMessageSink,
 * which sees every synchronous call. For setter calls it asks the object whether to cancel, lets
 * the setter run, then reports the old and new values back to the object through
 * INotifyPropertyChange.
 */
using System;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Contexts;
using System.Runtime.Remoting.Activation;
using System.Reflection;

namespace PortalBuilder.Base.Inercept
{
    class PropertyChangedMessageSink : IMessageSink
    {
        private INotifyPropertyChange m_Owner;

        private IMessageSink m_NextSink;
        public PropertyChangedMessageSink(MarshalByRefObject owner, IMessageSink nextSink)
        {
           
            // Every class using the attribute must implement INotifyPropertyChange; otherwise sink
            // creation fails with InvalidCastException.
            m_Owner = owner as INotifyPropertyChange;
            m_NextSink = nextSink;
            if (m_Owner== null)
                throw new InvalidCastException("Object must implement: " + typeof(INotifyPropertyChange).ToString());
        }

        #region IMessageSink Members
        /// <summary>
        /// Asynchronous calls are forwarded untouched and raise no notifications.
        /// </summary>
        public IMessageCtrl AsyncProcessMessage(IMessage msg, IMessageSink replySink)
        {
            return m_NextSink.AsyncProcessMessage(msg, replySink);
        }

        public IMessageSink NextSink
        {
            get { return m_NextSink; }
        }

        public IMessage SyncProcessMessage(IMessage msg)
        {

           
            IMethodCallMessage mcm = msg as IMethodCallMessage;
            if (mcm != null && m_Owner!=null)
            {
                if (mcm.MethodName.StartsWith("set_"))
                {
                    string propName = mcm.MethodName.Substring(4);
                    PropertyInfo pi = GetProperty(propName);
                    // Indexed, write-only or unfound properties skip notification, since the old
                    // value cannot be read.
                    if (pi == null || !pi.CanRead || pi.GetIndexParameters().Length > 0)
                        return NextSink.SyncProcessMessage(msg);

                    object oldVal = pi.GetValue(m_Owner, null);
                    
                    object newVal = mcm.InArgs[0];

                    // A true result cancels the set: an empty ReturnMessage goes back to the
                    // caller and the setter never runs.
                    if (m_Owner.FirePropertyChanging(propName, oldVal, newVal))
                        return new ReturnMessage(null, mcm);

                   

                    IMessage ret = NextSink.SyncProcessMessage(msg);

                    // The value is re-read after the setter, so the notification shows what was
                    // stored; a setter that clamps 150 to 100 reports 100 as the new value.
                    newVal = pi.GetValue(m_Owner, null);
                    
                    m_Owner.FirePropertyChanged(propName, oldVal, newVal);
                    
                    return ret;

                }
            }
            return NextSink.SyncProcessMessage(msg);
        }

        #endregion

        private PropertyInfo GetProperty(string name)
        {
            return m_Owner.GetType().GetProperty(name);
        }
    }

    class PropertyChangedProperty : IContextProperty, IContributeObjectSink
    {
        public PropertyChangedProperty()
        {            
        }

        #region IContextProperty Members

        public void Freeze(Context newContext)
        {
            
        }

        public bool IsNewContextOK(Context newCtx)
        {

            if (newCtx.GetProperty(Name) != null)
            {
                return true;
            }
            return false;
        }


      

        public string Name
        {
            get { return "PropertyChanged"; }
        }
        #endregion
        #region IContributeObjectSink Members

        public IMessageSink GetObjectSink(MarshalByRefObject obj, IMessageSink nextSink)
        {
            return new PropertyChangedMessageSink(obj, nextSink);
        }



        #endregion
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class PropertyChangedAttribute : ContextAttribute
    {
        public PropertyChangedAttribute() : base("PropertyChange") 
        {
        }
        public override void GetPropertiesForNewContext(IConstructionCallMessage ctorMsg)
        {
            base.GetPropertiesForNewContext(ctorMsg);
            // This property is what contributes the intercepting sink for objects created in the
            // new context.
            ctorMsg.ContextProperties.Add(new PropertyChangedProperty());
        }
        public override bool IsNewContextOK(Context newCtx)
        {
            
            if (newCtx.GetProperty(Name) != null)
            {
                return true;
            }
            return false;
        }
    }
}
