/*
 * Checks that a key combination pressed on a form reaches listeners attached to the shared
 * shortcut provider, together with its Ctrl state.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using PortalBuilder.Base.ShortCut;
using Xunit;

namespace PortalBuilder.Tests.Base
{
    public class ShortcutTests
    {
        class Listener : IShortCutListener
        {
            /// <summary>
            /// Keys.None means no key has arrived yet, and the PressKeys wait ends as soon as it
            /// changes.
            /// </summary>
            public Keys Key = Keys.None;
            public bool Ctrl;
            public void Notify(Keys key, bool shift, bool ctrl, bool alt)
            {
                // Ctrl itself is passed on too, as the key before the shortcut's.
                if (key == Keys.ControlKey)
                    return;
                Key = key;
                Ctrl = ctrl;
            }
        }

        [Fact]
        public void KeyPressedOnAFormReachesTheListener()
        {
            Listener listener = new Listener();
            oXShortCutProvider.Provider.Attach(listener);
            try
            {
                UI.PressKeys("key ctrl+s", () => listener.Key != Keys.None);
            }
            finally
            {
                // Detached in finally so that a failed press does not leave this listener on the
                // shared provider for other tests.
                oXShortCutProvider.Provider.Deattach(listener);
            }
            Assert.Equal(Keys.S, listener.Key);
            Assert.True(listener.Ctrl);
        }
    }
}
