/*
 * Carries one key stroke from the keyboard hook to its handlers as a value that cannot change
 * after construction: every field is set only in the constructor and each property is read-only.
 */
using System;
using System.Windows.Forms;

namespace PortalBuilder.Base.KeyboardHook
{
    public delegate void KeybordHookEventHandler(object sender, KeybordHookEventArgs e);

    /// <summary>
    /// One key stroke seen by the keyboard hook: the key, the modifier keys held with it and
    /// whether it went down or up.
    /// </summary>
    public class KeybordHookEventArgs : EventArgs
    {
        private Keys m_Key = Keys.None;
        private bool m_Shift = false;
        private bool m_Control = false;
        private bool m_Alt = false;
        private KeyStrokeEvents m_KeyStrokEvent = KeyStrokeEvents.KeyDown;

        /// <summary>
        /// Arguments come in the order key, stroke kind, Shift, Control, Alt, which differs from
        /// the field order; the field initialisers are always overwritten here.
        /// </summary>
        public KeybordHookEventArgs(Keys key, KeyStrokeEvents keyStrokEvent, bool shift, bool control, bool alt)
        {
            m_Key = key;
            m_KeyStrokEvent = keyStrokEvent;
            m_Shift = shift;
            m_Control = control;
            m_Alt = alt;
        }

        public Keys Key
        {
            get { return m_Key; }
        }

        public bool Shift
        {
            get { return m_Shift; }
        }

        public bool Control
        {
            get { return m_Control; }
        }

        public bool Alt
        {
            get { return m_Alt; }
        }

        public KeyStrokeEvents KeyStrokEvent
        {
            get { return m_KeyStrokEvent; }
        }

        /// <summary>
        /// Returns a separate instance with the same five values, passed in the constructor's
        /// order.
        /// </summary>
        public KeybordHookEventArgs Clone()
        {
            return new KeybordHookEventArgs(m_Key, m_KeyStrokEvent, m_Shift, m_Control, m_Alt);
        }
    }
}
