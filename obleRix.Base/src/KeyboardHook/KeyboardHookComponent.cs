using System;
using PortalBuilder.Base.KeyboardHook;

namespace Pixel.Hooks
{
    public delegate void KeyboardHookHandler(object sender, KeybordHookEventArgs e);

    /// <summary>
    /// A key stroke as the keyboard hook component reports it.
    /// </summary>
    public class KeybordHookEventArgs : PortalBuilder.Base.KeyboardHook.KeybordHookEventArgs
    {
        public KeybordHookEventArgs(PortalBuilder.Base.KeyboardHook.KeybordHookEventArgs e)
            : base(e.Key, e.KeyStrokEvent, e.Shift, e.Control, e.Alt)
        {
        }
    }

    /// <summary>
    /// A keyboard hook a window installs for itself: while installed, each key that goes down in
    /// the application raises OnKeyPress.
    /// </summary>
    public class KeyboardHookComponent : KeyboardHookNativ, IDisposable
    {
        public event KeyboardHookHandler OnKeyPress;

        public KeyboardHookComponent()
        {
        }

        public void Install()
        {
            HookKeyboardLoacal();
        }

        public void UnInstall()
        {
            UnhookKeyboard();
        }

        public void Dispose()
        {
            UnInstall();
        }

        protected override bool ProcessKeyboardKey(PortalBuilder.Base.KeyboardHook.KeybordHookEventArgs e)
        {
            if (e.KeyStrokEvent == KeyStrokeEvents.KeyDown && OnKeyPress != null)
                OnKeyPress(this, new KeybordHookEventArgs(e));
            return base.ProcessKeyboardKey(e);
        }
    }
}
