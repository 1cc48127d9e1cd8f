using System;
using System.Resources;
using System.Globalization;

namespace PortalBuilder.Base
{
    /// <summary>
    /// Interface für die Sprachen
    /// </summary>
    public interface ILanguage
    {
        #region properties
        /// <summary>
        /// Sprachenname
        /// </summary>
        String Name { get; }

        /// <summary>
        /// Kodierung
        /// </summary>
        String EncodingName { get; }

        /// <summary>
        /// Code-Seite
        /// </summary>
        int CodePage { get; }

        /// <summary>
        /// Display Name
        /// </summary>
        String DisplayName { get; }

        /// <summary>
        /// Länderinfokennung
        /// </summary>
        int LICD { get; }

        /// <summary>
        /// Hole das Nummernformat
        /// </summary>
        NumberFormatInfo NumberFormat { get; }

        /// <summary>
        /// Hole das Datumsformat
        /// </summary>
        DateTimeFormatInfo DateTimeFormat { get; }
        #endregion properties
    }

}
