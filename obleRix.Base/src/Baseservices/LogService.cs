/*
 * Delivers log messages to each registered provider from a provider list that all callers share.
 * The constructor runs initialization, which creates a lowest-priority queue named LOG_THREAD,
 * hooks its OnQue event to the delivery handler, starts the queue and registers a text provider
 * and an IDE provider. Write(ILogMessage) goes through the queue. The level helpers and
 * Write(string, LogLevelEnum) call the delivery handler directly on the caller's thread.
 * UnloadService stops the queue before it removes and closes the providers.
 */
#region Using directives

using System.Collections.Generic;
using System.Threading;
using System.Collections;
#endregion


namespace PortalBuilder.Base.Baseservices
{
    public class LogService : AbstractService, ILogService
    {
        /// <summary>
        /// Providers in order of registration, used by caller threads and by the queue's handler;
        /// additions, removals and copies take a lock on this list.
        /// </summary>
        private ArrayList m_LogProviders = new ArrayList();
        private CQueuer<ILogMessage> m_MsgQueue;

        /// <summary>
        /// Constructor
        /// </summary>
        public LogService()
        {
            InitilizeService(null);
        }

        /// <summary>
        /// Start's the log provider threads.
        /// </summary>        
        public override void InitilizeService(ConfigCollection config)
        {
            base.InitilizeService(config);
            // Base initialization runs on every call, but the queue and default providers are made
            // only once; a second pass would start another queue and register each provider again.
            if (m_IsInitalized) return;
            m_IsInitalized = true;

            m_MsgQueue = new CQueuer<ILogMessage>(ThreadPriority.Lowest, "LOG_THREAD");
            m_MsgQueue.OnQue += new QueuerEventHandler<ILogMessage>(m_MsgQueue_OnQue);
            // start our message queue
            m_MsgQueue.Start();

            this.AddLogProvider(new LogTextProvider());
            this.AddLogProvider(new LogVSIDEProvider());

            m_IsInitalized = true;


        }

        public override void UnloadService()
        {
            // stop our message queue
            m_MsgQueue.Stop();

            // remove all log providers
            while (m_LogProviders.Count > 0)
            {
                // Each pass takes the first provider, removes it under the lock and then closes
                // it, so a delivery that copies the list afterwards no longer reaches it; the loop
                // ends once the list is empty.
                try
                {
                    ILogProvider lp = (ILogProvider)m_LogProviders[0];
                    lock (m_LogProviders)
                        this.m_LogProviders.Remove(lp);
                    lp.Close();
                }
                catch
                {
                }
            }

            base.UnloadService();
        }

        #region ILogService Members
        
        public void Info(string msg)
        {
            Write(msg, LogLevelEnum.Info);
        }

        public void Debug(string msg)
        {
            Write(msg, LogLevelEnum.Debug);
        }

        public void Warning(string msg)
        {
            Write(msg, LogLevelEnum.Warning);
        }
        public void Fatal(string msg)
        {
            Write(msg, LogLevelEnum.Fatal);
        }

        public void Error(string msg)
        {
            Write(msg, LogLevelEnum.Error);
        }

        public void Write(string msg, LogLevelEnum logLevel)
        {
            try
            {
                ILogMessage lm = new CLogMessage(logLevel, msg);

                // The handler is called directly with the queue as sender, so this returns only
                // after every provider's Add has run.
                m_MsgQueue_OnQue(m_MsgQueue, lm);
            }
            catch
            {
            }
        }

        public void Write(ILogMessage iLogMessage)
        {
            try
            {
                // Only queued here; providers see the message later, when the queue raises OnQue
                // into the handler below.
                m_MsgQueue.AddQue(iLogMessage);
            }
            catch
            {
            }
        }

        public void AddLogProvider(ILogProvider iLogProvider)
        {
            try
            {
                // A null provider is ignored, and one whose Initialize throws is not added. Adding
                // the same provider twice makes it receive each message twice.
                if (iLogProvider != null)
                {
                    if (!iLogProvider.IsInitialize)
                        iLogProvider.Initialize();

                    lock (m_LogProviders)
                        m_LogProviders.Add(iLogProvider);
                }
            }
            catch
            {
            }
        }

        #endregion

        void m_MsgQueue_OnQue(CQueuer<ILogMessage> sender, ILogMessage queueObj)
        {
            try
            {
                ILogMessage iLogMessage = queueObj;
                if (iLogMessage != null)
                {                    
                    // The providers are copied under the lock, so adding or removing one during
                    // delivery does not disturb the loop.
                    object[] providers;
                    lock (m_LogProviders)
                        providers = m_LogProviders.ToArray();
                    foreach (ILogProvider iLogProvider in providers)
                    {
                        // Each provider's Add runs inside the lock, so direct and queued
                        // deliveries take turns and provider changes wait. The inner catch keeps
                        // one failing provider from stopping delivery to the rest.
                        lock (m_LogProviders)
                        {
                            try
                            {
                                    iLogProvider.Add(iLogMessage);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            catch {
            }
        }
    }
}
