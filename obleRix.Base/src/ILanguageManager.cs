using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;

namespace PortalBuilder.Base
{
    /// <summary>
    /// Languages is an untyped ArrayList, so elements must be cast by the caller.
    /// </summary>
    public interface ILanguageManager
    {
        #region Properties
        /// <summary>
        /// Hole alle Sprachen  aus der Sprachverwaltung
        /// </summary>
        ArrayList Languages { get; }


        #endregion Properties

        #region methods

        /// <summary>
        /// Füge eine Sprache mit ihrem Bild hinzu.
        /// </summary>
        /// <param name="lang">Sprache</param>
        /// <param name="langImg">Bild der Sprache</param>
        void AddLanguage(Language lang, Image langImg);

        /// <summary>
        /// Setze einen String, unter Beachtung der angegebenen Sprache
        /// </summary>
        /// <param name="lang">Language enum</param>
        /// <param name="stringID">Schlüssel des Strings</param>
        /// <param name="stringValue">Der String</param>
        void AddString(Language lang, string stringID, string stringValue);


        /// <summary>
        /// Hole das Image, das zu der angegeben Sprache gehört
        /// </summary>
        /// <param name="lang">
        /// Sprachschlüssel
        /// </param>
        /// <returns></returns>
        string GetLangugeImage(Language lang);

        /// <summary>
        /// Hole alle Sprach-Strings, die der Sprache zuhugeordent sind.
        /// </summary>
        /// <param name="lang">
        /// Die angeforderte Sprache
        /// </param>
        /// <returns>
        /// Alle zur Sprache vorhandenen Strings
        /// </returns>
        Hashtable GetLangStrings(Language lang);

        /// <summary>
        /// Hole die in der Sprachverwaltung bekannte Sprache
        /// </summary>
        /// <param name="langName">Sprach-Name, unter welcher die Sprache gekennzeichnet ist</param>
        /// <returns></returns>
        Language GetLanguage(string langName);

        /// <summary>
        /// Lade alle Sprachen aus einem Verzeichnis
        /// </summary>
        /// <param name="path"></param>
        void LoadLanguages(string path);


        /// <summary>
        /// Überschreibt die Sprachliste
        /// </summary>
        /// <param name="lang">angeforderte Sprache</param>
        /// <param name="langStrings">Sprach-Liste</param>
        /// <param name="append">Überschreiben</param>
        void AddStrings(Language lang, Hashtable langStrings, bool append);
        #endregion
    }
}
