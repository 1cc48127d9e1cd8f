/*
 * In-process clipboard: one static dictionary holding one object per format string, shared by
 * every caller.
 */
using System;
using System.Collections.Generic;

namespace PortalBuilder.IDE
{
    public class oXClipBoard
    {
        private static Dictionary<object, object> m_ClipBoard = new Dictionary<object, object>();
        public static void SetObject(string Format, object value)
        {
            // Replaces any value already stored for the format. A null format throws from the
            // dictionary.
            if (m_ClipBoard.ContainsKey(Format))
            {
                m_ClipBoard[Format] = value;
            }
            else
            {
                m_ClipBoard.Add(Format, value);
            }
        }

        public static object GetObject(string Format)
        {
            if (m_ClipBoard.ContainsKey(Format))
            {
                // Cloneable values come back as clones, so editing a pasted object leaves the
                // stored one untouched and repeated pastes produce distinct copies. Other values
                // are returned as the stored reference.
                if (m_ClipBoard[Format] is ICloneable)
                    return ((ICloneable)m_ClipBoard[Format]).Clone();

                return m_ClipBoard[Format];
            }
            return null;
        }

        public static void Clear()
        {
            m_ClipBoard.Clear();
        }

        public static bool ContainsData(string format)
        {
            return m_ClipBoard.ContainsKey(format);
        }
    }
}
