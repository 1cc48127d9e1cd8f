/*
 * Hooking registers the instance as an application message filter, and unhooking removes it. The
 * IsHooked flag makes both calls idempotent, so hooking twice does not register the filter twice.
 * PreFilterMessage classifies each message as a key down or a key up and passes every other
 * message through untouched. It then builds the event arguments from the key code and the modifier
 * state at that moment.
 */
using System;
using System.Windows.Forms;

namespace PortalBuilder.Base.KeyboardHook
{
    /// <summary>
    /// Keyboard hook of the application: while hooked, every key message the application's message
    /// loop receives is handed to ProcessKeyboardKey before any window sees it. A true result
    /// swallows the message.
    /// </summary>
    public class KeyboardHookNativ : IMessageFilter
    {
        /// <summary>
        /// The SYS variants arrive for keys pressed with Alt or for F10. They are mapped to the
        /// same KeyDown and KeyUp events as the plain messages.
        /// </summary>
        private const int WM_KEYDOWN = 0x100;
        private const int WM_KEYUP = 0x101;
        private const int WM_SYSKEYDOWN = 0x104;
        private const int WM_SYSKEYUP = 0x105;

        private bool m_IsHooked = false;

        public KeyboardHookNativ()
        {
        }

        public bool IsHooked
        {
            get { return m_IsHooked; }
        }

        protected void HookKeyboardLoacal()
        {
            if (m_IsHooked)
                return;
            Application.AddMessageFilter(this);
            m_IsHooked = true;
        }

        protected void UnhookKeyboard()
        {
            if (!m_IsHooked)
                return;
            Application.RemoveMessageFilter(this);
            m_IsHooked = false;
        }

        /// <summary>
        /// The base swallows nothing; a derived hook overrides this to observe or consume keys.
        /// </summary>
        protected virtual bool ProcessKeyboardKey(KeybordHookEventArgs e)
        {
            return false;
        }

        public bool PreFilterMessage(ref Message m)
        {
            KeyStrokeEvents keyStrokEvent;
            if (m.Msg == WM_KEYDOWN || m.Msg == WM_SYSKEYDOWN)
                keyStrokEvent = KeyStrokeEvents.KeyDown;
            else if (m.Msg == WM_KEYUP || m.Msg == WM_SYSKEYUP)
                keyStrokEvent = KeyStrokeEvents.KeyUp;
            else
                return false;

            // The modifier state is read when the filter runs, through Control.ModifierKeys, and
            // is not taken from the message itself.
            Keys modifiers = Control.ModifierKeys;
            // The key code is the low 16 bits of WParam; for example, a WParam of 0x41 gives
            // Keys.A.
            KeybordHookEventArgs e = new KeybordHookEventArgs((Keys)(m.WParam.ToInt64() & 0xFFFF), keyStrokEvent,
                (modifiers & Keys.Shift) == Keys.Shift, (modifiers & Keys.Control) == Keys.Control, (modifiers & Keys.Alt) == Keys.Alt);
            return ProcessKeyboardKey(e);
        }
    }
}
