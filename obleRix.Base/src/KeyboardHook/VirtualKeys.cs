/*
 * Names the key codes the hook reports; a member without an explicit value takes the previous
 * member's value plus one.
 */
using System;

namespace PortalBuilder.Base.KeyboardHook
{
    /// <summary>
    /// Windows virtual-key codes as the keyboard hook reports them.
    /// </summary>
    public enum VirtualKeys
    {
        Back = 0x08, Tab = 0x09, Clear = 0x0C, Return = 0x0D,
        Menu = 0x12, Pause = 0x13, Capital = 0x14,
        Escape = 0x1B, Space = 0x20, Prior = 0x21, Next = 0x22, End = 0x23, Home = 0x24,
        Left = 0x25, Up = 0x26, Right = 0x27, Down = 0x28,
        Select = 0x29, Print = 0x2A, Execute = 0x2B, Snapshot = 0x2C, Insert = 0x2D, Delete = 0x2E, Help = 0x2F,
        /// <summary>
        /// D1 to D9 follow D0, giving 0x31 to 0x39.
        /// </summary>
        D0 = 0x30, D1, D2, D3, D4, D5, D6, D7, D8, D9,
        /// <summary>
        /// B to Z run on from A, so Z is 0x5A.
        /// </summary>
        A = 0x41, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        LWindows = 0x5B, RWindows = 0x5C, Apps = 0x5D,
        NumPad0 = 0x60, NumPad1, NumPad2, NumPad3, NumPad4, NumPad5, NumPad6, NumPad7, NumPad8, NumPad9,
        /// <summary>
        /// Add is 0x6B and Divide ends the run at 0x6F.
        /// </summary>
        Multiply = 0x6A, Add, Separator, Subtract, Decimal, Divide,
        F1 = 0x70, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        /// <summary>
        /// Numbering continues from F12 (0x7B) across the line break, so F13 is 0x7C and F24 is
        /// 0x87.
        /// </summary>
        F13, F14, F15, F16, F17, F18, F19, F20, F21, F22, F23, F24,
        NumLock = 0x90, Scroll = 0x91,
        ShiftLeft = 0xA0, ShiftRight = 0xA1, ControlLeft = 0xA2, ControlRight = 0xA3, AltLeft = 0xA4, AltRight = 0xA5,
        OemMinus = 0xBD, Oemcomma = 0xBC, Oemperiod = 0xBE, OemQuestion = 0xBF, Oemtilde = 0xC0,
        OemOpenBrackets = 0xDB, OemPipe = 0xDC, OemCloseBrackets = 0xDD, OemQuotes = 0xDE
    }
}
