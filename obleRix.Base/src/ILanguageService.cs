using System;
using System.Collections;

namespace PortalBuilder.Base
{
    /// <summary>
    /// Load must run before Language, GetString or Strings return data for the chosen language.
    /// </summary>
    public interface ILanguageService
    {
        /// <summary>
        /// Lade die Sprachdaten von der angegebenen Sprache.
        /// </summary>
        /// <param name="langName">Sprach-Name</param>
        void Load(string langName);

        /// <summary>
        /// Hole die aktuell aktive Sprache
        /// </summary>
        Language Language { get; }

        /// <summary>
        /// Hole ein String
        /// </summary>
        /// <param name="stringID">Schlüssel</param>
        /// <returns></returns>
        string GetString(string stringID);

        /// <summary>
        /// Returns a path string rather than an image, so callers load the file themselves.
        /// </summary>
        string GetLanguageImagePath();

        /// <summary>
        /// The raw string table keyed by string ID, as filled by Load.
        /// </summary>
        Hashtable Strings { get; }
    }
}
