using System;
using System.Windows.Forms;
using System.Drawing;

namespace PortalBuilder.Base
{
    /// <summary>
    /// Menus are addressed by path strings; the same path is used to add commands and to build
    /// menus.
    /// </summary>
    public interface IMenuService
    {
        /// <summary>
        /// Fügt ein IMenuCommand-Objekt zu einem Menu zu.-
        /// </summary>
        /// <param name="path">Menu-Pfad</param>
        /// <param name="iMenuCommand">Command, daß dem passenden Menu hinzugefügt wird.</param>
        void AddMenuCommand(string path, IMenuCommand iMenuCommand);

        /// <summary>
        /// Fügt ein IMenuCommand-Objekt zu einem Menu zu.-
        /// </summary>
        /// <param name="path">Menu-Pfad</param>
        /// <param name="type">Command-Type, daß dem passenden Menu hinzugefügt wird.</param>
        /// <param name="index">Index des Menues</param>
        void AddMenuCommand(string path, Type type, int index);

        /// <summary>
        /// Overload that takes the menu placement from an attribute instead of explicit path and
        /// index.
        /// </summary>
        void AddMenuCommand(oXMenuItemAttribute menuAttribute, Type type);

        /// <summary>
        /// Erstellt ein Menu-System, daß auch dynamische Menues unterstützt erheben
        /// </summary>
        /// <param name="path">Der Menupfad für den sich unterhabenden Menubaum</param>
        /// <returns>Menu</returns>
        MenuStrip BuildMainMenu(string path);

        /// <summary>
        /// Erstellt ein Kontext-Menu, daß auch dynamische Menues unterstützt erheben
        /// </summary>
        /// <param name="path">Der Menupfad für den sich unterhabenden Menubaum</param>
        ///  <param name="owner">Command-Owener (In der Regel der parent Control)</param>
       /// <returns>Menu</returns>
        ContextMenuStrip BuildContexMenu(string path, object owner);

        /// <summary>
        /// Einen bestehenden MenuCommand durch suchen nach einen angegbenen Pfad
        /// </summary>
        /// <param name="path"></param>
        IMenuCommand FindMenuCommandByPath(string path);

        /// <summary>
        /// Registers menu commands found by reflection in the given assembly.
        /// </summary>
        void AddMenuCommand(System.Reflection.Assembly asm);

        void ShowContextMenu(string path, object owner, Control parentControl);

        /// <summary>
        /// Overload with an explicit screen or control point; the other shows at a default
        /// position.
        /// </summary>
        void ShowContextMenu(string path, object owner, Control parentControl, Point point);

        /// <summary>
        /// Settable so the concrete menu item creation can be swapped.
        /// </summary>
        IMenuFactory MenuFactory
        {
            get;
            set;
        }
    }
}
