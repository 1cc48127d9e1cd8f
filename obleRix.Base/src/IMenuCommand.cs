using System;
using System.Windows.Forms;
using System.Drawing;

namespace PortalBuilder.Base
{
    /// <summary>
    /// PropertyChanged passes only the property name, so listeners must read the new value from the
    /// command.
    /// </summary>
    public interface IMenuCommand : ICommand, IDisposable
    {
        event PropertyChangeDelegate PropertyChanged;

        #region Properties

        /// <summary>
        /// Textanzeige innerhalb  in der Menuebene.
        /// </summary>
        string Text { get; set; }

        /// <summary>
        /// Setze den Menüpfad, um ein Menu hinzufügen zu können
        /// </summary>
        string Path { get; set; }

        /// <summary>
        /// Hole/Setze wie das Menu angezeigt werden sollte.
        /// </summary>
        bool IsEnabled { get; set; }

        /// <summary>
        /// Hole/Setze den check-Status des Menues.
        /// </summary>
        bool IsChecked { get; set; }

        /// <summary>
        /// Hole den Index des Menues.
        /// </summary>
        int Index { get; set; }

        /// <summary>
        /// Set ImageKey-Icon
        /// </summary>
        string ImageID { get; set; }

        /// <summary>
        /// Be called OnPopup-Event
        /// </summary>
        void OnPopup();

        /// <summary>
        /// Be called OnParentPopup-Event
        /// </summary>
        void OnParentPopup();

        /// <summary>
        /// Icon and ImageID are both offered; ImageID is a key into the resource service, Icon a
        /// direct image.
        /// </summary>
        Image Icon { get; set; }

        /// <summary>
        /// Begin-Seperator fügen
        /// </summary>
        bool BeginSeparator { get; set; }

        /// <summary>
        /// End-Seperator fügen
        /// </summary>
        bool EndSeparator { get; set; }

        #endregion Properties
    }
}
