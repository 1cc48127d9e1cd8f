using System;
using System.Text;

namespace PortalBuilder.Model
{
    /// <summary>
    /// Scrambles the passwords the portal keeps in its files and database. The scrambling is its
    /// own inverse: applied twice it gives the password back.
    /// </summary>
    public static class Encrypt
    {
        /// <summary>
        /// Rotates each printable ASCII character by half the printable range; other characters
        /// stay as they are, so the result is as safe in XML as the input.
        /// </summary>
        public static string EncryptString(string text)
        {
            if (text == null)
                return null;
            StringBuilder result = new StringBuilder(text.Length);
            foreach (char c in text)
            {
                if (c >= '!' && c <= '~')
                    result.Append((char)('!' + (c - '!' + 47) % 94));
                else
                    result.Append(c);
            }
            return result.ToString();
        }
    }
}
