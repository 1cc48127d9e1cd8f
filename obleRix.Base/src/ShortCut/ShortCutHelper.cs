/*
 * Turns a low-level keyboard hook into shortcut notifications for registered listeners. The hook
 * callback queues each key pressed with Control held onto a background CQueuer. The queue's thread
 * then marshals dispatch through a hidden Control onto the thread that created its handle, where
 * each listener is notified in turn. oXShortCutProvider keeps one started hook per process,
 * created on first use and torn down by Stop.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PortalBuilder.Base.KeyboardHook;
using System.Threading;

namespace PortalBuilder.Base.ShortCut
{
    class ShortCutKeyboardHook : KeyboardHookNativ, IDisposable, IShortCutProvider 
    {
        private Control m_Control;

        private bool m_IsStarted = false;
        
        CQueuer<KeybordHookEventArgs> m_Queue = null;

        List<IShortCutListener> m_ShortCutLiseners = null;

        private Exception m_LastException = null;

        /// <summary>
        /// Last non-Shift, non-Alt key dispatched; it lets listeners recognise two-key shortcuts
        /// and is cleared when a key is released without Control.
        /// </summary>
        private Keys m_PreviousKey = Keys.None;
        
        public ShortCutKeyboardHook()
        {
            m_ShortCutLiseners =new List<IShortCutListener>();
            // Hidden control used only as a BeginInvoke target, to run dispatch on its handle's
            // thread.
            m_Control = new Control();
            
        }

        ~ShortCutKeyboardHook()
        {
            UnInstall();
        }

        public void Install()
        {
            HookKeyboardLoacal();
        }

        public void UnInstall()
        {
            UnhookKeyboard();
        }

        protected override bool ProcessKeyboardKey(KeybordHookEventArgs e)
        {
            if (e.Control && e.KeyStrokEvent == KeyStrokeEvents.KeyDown && e.Key != Keys.Control) 
            {
                // Install runs before the queue exists in Start, and Stop clears the queue, so
                // events arriving outside that window are dropped here.
                if (m_Queue != null)
                    m_Queue.AddQue(e.Clone());
            }
            else if (e.KeyStrokEvent == KeyStrokeEvents.KeyUp && !e.Control)
            {
                m_PreviousKey = Keys.None;
            }


            // Every event is passed on to the base hook whether or not it was queued.
            return base.ProcessKeyboardKey(e);
        }

        #region IShortCutProvider Membres

        #region IDisposable Members

        public void Dispose()
        {
            if (IsStarted)
                Stop();
        }

        #endregion

        public void Attach(IShortCutListener shortCutListener)
        {
            m_ShortCutLiseners.Add(shortCutListener);
        }



        public void Deattach(IShortCutListener shortCutListener)
        {
            m_ShortCutLiseners.Remove(shortCutListener);
        }
        public void Start()
        {
            // If Install or queue setup throws, the error is logged and m_IsStarted stays false,
            // so a later Start tries again.
            if (!IsStarted)
            {
                try
                {
                    Install();
                    m_Queue = new CQueuer<KeybordHookEventArgs>(ThreadPriority.AboveNormal, "SHORTCUT_QUEUER");
                    m_Queue.OnQue += new QueuerEventHandler<KeybordHookEventArgs>(m_Queue_OnQue);
                    m_Queue.Start();
                    m_IsStarted = true;
                }
                catch (Exception ex)
                {
                    oXLog.Log.Error(ex.ToString());
                }
                finally
                {
                   // Reading Handle forces the hidden control's window handle to be created, which
                   // BeginInvoke in m_Queue_OnQue requires.
                   System.Console.WriteLine( m_Control.Handle);
                }
            }
        }
        public void Stop()
        {
            if (m_Queue != null)
            {
                m_Queue.Stop();
                m_Queue.OnQue -= new QueuerEventHandler<KeybordHookEventArgs>(m_Queue_OnQue);
                m_Queue.Dispose();
                m_Queue = null;
            }

            UnInstall();
            // Listeners are dropped on Stop, so they must attach again after a restart.
            m_ShortCutLiseners.Clear();            
            m_IsStarted = false;
        }




        public bool IsStarted
        {
            get { return m_IsStarted; }
        }

        /// <summary>
        /// return the previous pressed key, in order to make double key shortcuts
        /// </summary>
        public Keys PreviousKey
        {
            get { return m_PreviousKey; }
        }
        #endregion

      
      private void m_Queue_OnQue(CQueuer<KeybordHookEventArgs> sender, KeybordHookEventArgs queueObj)
      {
          KeybordHookEventHandler async = new KeybordHookEventHandler(DispatchShortCut);                
          // Hands dispatch off to the control's thread, so listeners never run on the queue
          // thread.
          m_Control.BeginInvoke(async, sender, queueObj);        
      }

      private void DispatchShortCut(object sender, KeybordHookEventArgs queueObj) 
      {
          foreach (IShortCutListener listener in m_ShortCutLiseners)
          {
              try
              {
                  listener.Notify(queueObj.Key, queueObj.Shift, queueObj.Control, queueObj.Alt);
              }
              catch (Exception e)
              {
                   m_LastException = e;                   
                   MethodInvoker async = new MethodInvoker(ThrowLastException);
                   // The exception is logged and rethrown asynchronously, so the loop moves on to
                   // the remaining listeners.
                   async.BeginInvoke(null, null);                           
              }                
          }
          // Shift and Alt keys are not recorded. After Ctrl+K then Ctrl+C, listeners see K as
          // PreviousKey while handling C.
          if (queueObj.Key!=Keys.ShiftKey && queueObj.Key != Keys.Menu && queueObj.Key != Keys.LMenu && queueObj.Key != Keys.RMenu && queueObj.Key != Keys.LShiftKey && queueObj.Key != Keys.RShiftKey ) 
          {
            m_PreviousKey = queueObj.Key;

          }
      }
       
      private void ThrowLastException()
      {
          oXLog.Log.Error(m_LastException.ToString());
          throw new Exception("ShortCutProvider", m_LastException);
      }       
    }




    public sealed class oXShortCutProvider
    {
        private static ShortCutKeyboardHook m_ShortCutProvider = null;
        private static object lockObject = new object();
          
        
        private oXShortCutProvider()
        { }
        
        

        ~oXShortCutProvider()
        {
            if (m_ShortCutProvider != null)
            {
                m_ShortCutProvider.Stop(); 
                m_ShortCutProvider = null;
            }

        }

        public static void Stop()
        {
            // After Stop, the next Provider access builds and starts a fresh hook.
            if (m_ShortCutProvider != null)
            {
                m_ShortCutProvider.Stop(); 
                m_ShortCutProvider = null; 
            }
        }

        public static IShortCutProvider Provider
        {
            get
            {
                if (m_ShortCutProvider == null)
                {
                    lock (lockObject)
                    {
                        if (m_ShortCutProvider == null)
                        {
                            // The hook is started before it is published, so other threads never
                            // receive an unstarted provider.
                            ShortCutKeyboardHook provider = new ShortCutKeyboardHook();
                            provider.Start();
                            m_ShortCutProvider = provider;
                        }
                    }
                }
                return m_ShortCutProvider;
            }
        }
    }
}
