/*
 * Exposes one lazily created keyboard listener provider that hooks the keyboard and passes each
 * key stroke to the attached listeners in the order they were attached. The provider is created
 * and started on the first read of Provider, behind a double-checked lock, and the same instance
 * is returned on every later read.
 */
using System;
using System.Collections.Generic;

namespace PortalBuilder.Base.KeyboardHook
{
    /// <summary>
    /// Static access to the keyboard listener provider, which tells its listeners of every key
    /// that goes down or up in the application.
    /// </summary>
    public sealed class oXKeyboardListener
    {
        private static KeyboardListenerProvider m_Provider = null;
        private static object lockObj = new object();

        private oXKeyboardListener()
        {
        }

        public static IKeyboardListenerProvider Provider
        {
            get
            {
                if (m_Provider == null)
                {
                    lock (lockObj)
                    {
                        if (m_Provider == null)
                        {
                            // Start runs before the instance is stored, so a Start that throws
                            // leaves the field null and the next read tries again.
                            KeyboardListenerProvider provider = new KeyboardListenerProvider();
                            provider.Start();
                            m_Provider = provider;
                        }
                    }
                }
                return m_Provider;
            }
        }

        private class KeyboardListenerProvider : KeyboardHookNativ, IKeyboardListenerProvider
        {
            private List<IKeyboardListener> m_Listeners = new List<IKeyboardListener>();

            public void Attach(IKeyboardListener keyboardListener)
            {
                // There is no duplicate check: a listener attached twice is notified twice, and
                // Deattach removes only one of its entries.
                m_Listeners.Add(keyboardListener);
            }

            public void Deattach(IKeyboardListener keyboardListener)
            {
                m_Listeners.Remove(keyboardListener);
            }

            public void Start()
            {
                HookKeyboardLoacal();
            }

            public void Stop()
            {
                UnhookKeyboard();
            }

            public bool IsStarted
            {
                get { return IsHooked; }
            }

            protected override bool ProcessKeyboardKey(KeybordHookEventArgs e)
            {
                // A listener may detach itself while it is told, so a copy is walked.
                foreach (IKeyboardListener listener in m_Listeners.ToArray())
                    listener.Notify(e);
                // Listeners are notified before the base class handles the stroke, and its result
                // is returned unchanged.
                return base.ProcessKeyboardKey(e);
            }
        }
    }
}
