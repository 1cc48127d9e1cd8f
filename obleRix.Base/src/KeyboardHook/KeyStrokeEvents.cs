/*
 * Enumerates the kinds of keystroke events.
 */
using System;

namespace PortalBuilder.Base.KeyboardHook
{
    #region Enum: KeyStrokElemF

    /// <summary>
    /// Tastenereignisse
    /// </summary>
    public enum KeyStrokeEvents
    {
        KeyPress = 0,
        KeyDown,
        /// <summary>
        /// KeyDown is implicitly 1 and KeyUp is set to 3, so no member has the value 2.
        /// </summary>
        KeyUp = 3
    }
    #endregion Enum:KeyStrokElemF

}
