/*
 * Translates the keyboard hook's VirtualKeys values into the Windows Forms Keys enumeration, so
 * that hooked key presses can be compared with ordinary WinForms key values. The conversion is one
 * stateless switch. Each listed key maps to its Keys counterpart, and the left and right Shift,
 * Control and Alt keys collapse into the matching modifier flag. Any value without a case comes
 * back as Keys.Attn.
 */
using System;
using System.Windows.Forms;

namespace PortalBuilder.Base.KeyboardHook
{
    /// <summary>
    /// Static holder with no fields; the result of ConvertVK depends only on its argument.
    /// </summary>
    public static class VirtualKey
    {
         /// <summary>
         /// Returns the Keys value for one virtual key. For example, ConvertVK(VirtualKeys.F5)
         /// gives Keys.F5 and ConvertVK(VirtualKeys.ControlRight) gives Keys.Control. A value with
         /// no case gives Keys.Attn. Because modifiers come back as flags, a caller can OR them
         /// with a key code, as in Keys.Control | Keys.S.
         /// </summary>
         public static Keys ConvertVK(VirtualKeys vkey)
         {
	        // Keys.Attn is the fallback for any unmatched value, so the result alone does not tell
	        // an unmapped key apart from Keys.Attn itself.
	        Keys kKey =  Keys.Attn;
	        // Each case assigns and breaks with no fall-through, and there is no default label, so
	        // unmatched values keep the fallback.
	        switch (vkey)
	        {
		        // Keys.Shift, Keys.Control and Keys.Alt are modifier bit flags rather than key
		        // codes such as Keys.LShiftKey or Keys.RControlKey. Both sides of each pair
		        // therefore give the same value, and the left/right distinction is lost.
		        case VirtualKeys.ShiftLeft          :   kKey = Keys.Shift;        break;
		        case VirtualKeys.ShiftRight         :   kKey = Keys.Shift;       break;
		        case VirtualKeys.ControlLeft        :   kKey = Keys.Control;      break;
		        case VirtualKeys.ControlRight       :   kKey = Keys.Control;     break;
		        case VirtualKeys.AltLeft            :   kKey = Keys.Alt;          break;
		        case VirtualKeys.AltRight           :   kKey = Keys.Alt;         break;        
		        // Most cases from here map to the Keys member of the same name.
		        case VirtualKeys.Back               :   kKey = Keys.Back;             break;
		        case VirtualKeys.Tab                :   kKey = Keys.Tab;              break;
		        case VirtualKeys.Clear              :   kKey = Keys.Clear;            break;
		        // Keys.Return carries the same value as Keys.Enter, so a comparison with either
		        // matches.
		        case VirtualKeys.Return             :   kKey = Keys.Return;           break;
		        // Keys.Menu is the key code of the Alt key itself, unlike the Keys.Alt flag
		        // produced for AltLeft and AltRight, so these inputs give different results.
		        case VirtualKeys.Menu               :   kKey = Keys.Menu;             break;
		        case VirtualKeys.Pause              :   kKey = Keys.Pause;            break;
		        // Keys.Capital is the Caps Lock key.
		        case VirtualKeys.Capital            :   kKey = Keys.Capital;          break;
		        case VirtualKeys.Escape             :   kKey = Keys.Escape;           break;
		        case VirtualKeys.Space              :   kKey = Keys.Space;            break;
		        // Keys.Prior and Keys.Next share their values with Keys.PageUp and Keys.PageDown.
		        case VirtualKeys.Prior              :   kKey = Keys.Prior;            break;
		        case VirtualKeys.Next               :   kKey = Keys.Next;             break;
		        case VirtualKeys.End                :   kKey = Keys.End;              break;
		        case VirtualKeys.Home               :   kKey = Keys.Home;             break;
		        case VirtualKeys.Left               :   kKey = Keys.Left;             break;
		        case VirtualKeys.Up                 :   kKey = Keys.Up;               break;
		        case VirtualKeys.Right              :   kKey = Keys.Right;            break;
		        case VirtualKeys.Down               :   kKey = Keys.Down;             break;
		        case VirtualKeys.Select             :   kKey = Keys.Select;           break;
		        case VirtualKeys.Print              :   kKey = Keys.Print;            break;
		        case VirtualKeys.Execute            :   kKey = Keys.Execute;          break;
		        // Keys.Snapshot is the Print Screen key, separate from Keys.Print above.
		        case VirtualKeys.Snapshot           :   kKey = Keys.Snapshot;         break;  
		        case VirtualKeys.Insert             :   kKey = Keys.Insert;           break;
		        case VirtualKeys.Delete             :   kKey = Keys.Delete;           break;
		        case VirtualKeys.Help               :   kKey = Keys.Help;             break;
		        // D0 to D9 are the digit keys of the main row; keypad digits map separately to
		        // NumPad0 to NumPad9 below.
		        case VirtualKeys.D0                 :   kKey = Keys.D0;               break;
		        case VirtualKeys.D1                 :   kKey = Keys.D1;               break;
		        case VirtualKeys.D2                 :   kKey = Keys.D2;               break;
		        case VirtualKeys.D3                 :   kKey = Keys.D3;               break;
		        case VirtualKeys.D4                 :   kKey = Keys.D4;               break;
		        case VirtualKeys.D5                 :   kKey = Keys.D5;               break;
		        case VirtualKeys.D6                 :   kKey = Keys.D6;               break;
		        case VirtualKeys.D7                 :   kKey = Keys.D7;               break;
		        case VirtualKeys.D8                 :   kKey = Keys.D8;               break;
		        case VirtualKeys.D9                 :   kKey = Keys.D9;               break;
		        // Letters map to Keys letters, which carry no case; Shift state is not part of the
		        // result.
		        case VirtualKeys.A                  :   kKey = Keys.A;                break;
		        case VirtualKeys.B                  :   kKey = Keys.B;                break;
		        case VirtualKeys.C                  :   kKey = Keys.C;                break;
		        case VirtualKeys.D                  :   kKey = Keys.D;                break;
		        case VirtualKeys.E                  :   kKey = Keys.E;                break;
		        case VirtualKeys.F                  :   kKey = Keys.F;                break;
		        case VirtualKeys.G                  :   kKey = Keys.G;                break;
		        case VirtualKeys.H                  :   kKey = Keys.H;                break;
		        case VirtualKeys.I                  :   kKey = Keys.I;                break;
		        case VirtualKeys.J                  :   kKey = Keys.J;                break;
		        case VirtualKeys.K                  :   kKey = Keys.K;                break;
		        case VirtualKeys.L                  :   kKey = Keys.L;                break;
		        case VirtualKeys.M                  :   kKey = Keys.M;                break;
		        case VirtualKeys.N                  :   kKey = Keys.N;                break;
		        case VirtualKeys.O                  :   kKey = Keys.O;                break;
		        case VirtualKeys.P                  :   kKey = Keys.P;                break;
		        case VirtualKeys.Q                  :   kKey = Keys.Q;                break;
		        case VirtualKeys.R                  :   kKey = Keys.R;                break;
		        case VirtualKeys.S                  :   kKey = Keys.S;                break;
		        case VirtualKeys.T                  :   kKey = Keys.T;                break;
		        case VirtualKeys.U                  :   kKey = Keys.U;                break;
		        case VirtualKeys.V                  :   kKey = Keys.V;                break;
		        case VirtualKeys.W                  :   kKey = Keys.W;                break;
		        case VirtualKeys.X                  :   kKey = Keys.X;                break;
		        case VirtualKeys.Y                  :   kKey = Keys.Y;                break;
		        case VirtualKeys.Z                  :   kKey = Keys.Z;                break;        
		        // The left and right Windows keys stay distinct, as LWin and RWin, unlike the
		        // modifier pairs above.
		        case VirtualKeys.LWindows           :   kKey = Keys.LWin;             break;
		        case VirtualKeys.RWindows           :   kKey = Keys.RWin;             break;
		        // Keys.Apps is the application (context menu) key.
		        case VirtualKeys.Apps               :   kKey = Keys.Apps;             break;        
		        // Keypad digits stay apart from the top-row digits, so NumPad5 and D5 give
		        // different Keys values.
		        case VirtualKeys.NumPad0            :   kKey = Keys.NumPad0;          break;
		        case VirtualKeys.NumPad1            :   kKey = Keys.NumPad1;          break;
		        case VirtualKeys.NumPad2            :   kKey = Keys.NumPad2;          break;
		        case VirtualKeys.NumPad3            :   kKey = Keys.NumPad3;          break;
		        case VirtualKeys.NumPad4            :   kKey = Keys.NumPad4;          break;
		        case VirtualKeys.NumPad5            :   kKey = Keys.NumPad5;          break;
		        case VirtualKeys.NumPad6            :   kKey = Keys.NumPad6;          break;
		        case VirtualKeys.NumPad7            :   kKey = Keys.NumPad7;          break;
		        case VirtualKeys.NumPad8            :   kKey = Keys.NumPad8;          break;
		        case VirtualKeys.NumPad9            :   kKey = Keys.NumPad9;          break;
		        // Keypad operators map to their own Keys members, distinct from main-keyboard keys
		        // such as Keys.OemMinus below.
		        case VirtualKeys.Multiply           :   kKey = Keys.Multiply;         break;
		        case VirtualKeys.Add                :   kKey = Keys.Add;              break;
		        case VirtualKeys.Separator          :   kKey = Keys.Separator;        break;
		        case VirtualKeys.Subtract           :   kKey = Keys.Subtract;         break;
		        case VirtualKeys.Decimal            :   kKey = Keys.Decimal;          break;
		        case VirtualKeys.Divide             :   kKey = Keys.Divide;           break;        
		        // Function keys F1 to F24 map directly by number.
		        case VirtualKeys.F1                 :   kKey = Keys.F1;               break;
		        case VirtualKeys.F2                 :   kKey = Keys.F2;               break;
		        case VirtualKeys.F3                 :   kKey = Keys.F3;               break;
		        case VirtualKeys.F4                 :   kKey = Keys.F4;               break;
		        case VirtualKeys.F5                 :   kKey = Keys.F5;               break;
		        case VirtualKeys.F6                 :   kKey = Keys.F6;               break;
		        case VirtualKeys.F7                 :   kKey = Keys.F7;               break;
		        case VirtualKeys.F8                 :   kKey = Keys.F8;               break;
		        case VirtualKeys.F9                 :   kKey = Keys.F9;               break;
		        case VirtualKeys.F10                :   kKey = Keys.F10;              break;
		        case VirtualKeys.F11                :   kKey = Keys.F11;              break;
		        case VirtualKeys.F12                :   kKey = Keys.F12;              break;
		        case VirtualKeys.F13                :   kKey = Keys.F13;              break;
		        case VirtualKeys.F14                :   kKey = Keys.F14;              break;
		        case VirtualKeys.F15                :   kKey = Keys.F15;              break;
		        case VirtualKeys.F16                :   kKey = Keys.F16;              break;
		        case VirtualKeys.F17                :   kKey = Keys.F17;              break;
		        case VirtualKeys.F18                :   kKey = Keys.F18;              break;
		        case VirtualKeys.F19                :   kKey = Keys.F19;              break;
		        case VirtualKeys.F20                :   kKey = Keys.F20;              break;
		        case VirtualKeys.F21                :   kKey = Keys.F21;              break;
		        case VirtualKeys.F22                :   kKey = Keys.F22;              break;
		        case VirtualKeys.F23                :   kKey = Keys.F23;              break;
		        case VirtualKeys.F24                :   kKey = Keys.F24;              break;
		        // Only the key code is returned for NumLock and Scroll, not whether the lock is
		        // on.
		        case VirtualKeys.NumLock            :   kKey = Keys.NumLock;          break;        
		        case VirtualKeys.Scroll             :   kKey = Keys.Scroll;           break;
		        // The Oem members name punctuation keys whose character depends on the keyboard
		        // layout; the mapping keeps the key, not the character it types.
		        case VirtualKeys.OemOpenBrackets    :   kKey = Keys.OemOpenBrackets;  break;
		        case VirtualKeys.OemCloseBrackets   :   kKey = Keys.OemCloseBrackets; break;
		        case VirtualKeys.Oemcomma           :   kKey = Keys.Oemcomma;         break;
		        // The source member is Oemperiod but the target is Keys.OemPeriod; the Keys
		        // enumeration mixes casing, as with Keys.Oemcomma and Keys.Oemtilde.
		        case VirtualKeys.Oemperiod          :   kKey = Keys.OemPeriod;        break;
                case VirtualKeys.OemQuestion        :   kKey = Keys.OemQuestion;        break;
                case VirtualKeys.OemQuotes        :   kKey = Keys.OemQuotes;        break;
                // Keys.OemPipe is the backslash and pipe key on a US layout.
                case VirtualKeys.OemPipe           :   kKey = Keys.OemPipe;           break;
                case VirtualKeys.OemMinus           :   kKey = Keys.OemMinus;         break;
                case VirtualKeys.Oemtilde           :   kKey = Keys.Oemtilde;         break;
            }

	        // A single value is returned; other modifiers held with the key are not combined in.
	        return kKey;
        }

    }
}
