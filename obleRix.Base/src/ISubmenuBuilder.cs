using System;

namespace PortalBuilder.Base
{
    /// <summary>
    /// When IsDynamic is true, items are generated from BuildSubmenu each time the parent opens.
    /// </summary>
    public interface ISubmenuBuilder : IMenuCommand, ICommand, IDisposable
    {
        /// <summary>
        /// Erstelle das Sub-Menu auf basiss der Datagrundlage.
        /// </summary>
        /// <param name="owner"></param>
        /// <returns></returns>
        IMenuCommand[] BuildSubmenu(object owner);

        /// <summary>
        /// Generiere die Menupunkte erst beim Lassen des
        /// Parent-Menu
        /// </summary>
        bool IsDynamic { get; }

        /// <summary>
        /// Ist das Menu-Item im Parent-Menu hinzugefügt.
        /// </summary>
        /// <remarks>
        /// Im Parent-Menu (path) kann das Menu hinzugefügt werden.
        /// </remarks>
        bool AddInParent { get; }
    }
}
