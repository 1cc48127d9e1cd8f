using System;
namespace PortalBuilder.Base.KeyboardHook
{
    /// <summary>
    /// Alle KeyboardListerner müssen dieses 
    /// Interface implementieren
    /// </summary>
    public interface IKeyboardListener
    {
        /// <summary>
        /// Benachrichtung Keyboard-Ereignis.
        /// </summary>
        /// <param name="e"></param>
        void Notify(KeybordHookEventArgs e);

    }

    /// <summary>
    /// KeyBoardListeren-Provider
    /// </summary>
    /// <remarks>
    /// Alle Keyboard-Provider müssen dei 
    /// IKeyboardListenerProvider implementieren
    /// </remarks>
    public interface IKeyboardListenerProvider
    {
        /// <summary>
        /// KeyboardListeren für eine 
        /// Benachrichtung registrieren
        /// </summary>
        /// <param name="keyboardListener">
        /// Ein KeyboardListeren zur 
        /// Benachrichtung
        /// </param>
        void Attach(IKeyboardListener keyboardListener);

        /// <summary>
        /// KeyboardListeren für die ausgebot
        /// abmelden
        /// </summary>
        /// <param name="keyboardListener">
        /// Ein KeyboardListeren zur 
        /// Benachrichtung
        /// </param>
        void Deattach(IKeyboardListener keyboardListener);

        /// <summary>
        /// Gibt das Ereignis fuer die IKeyboardListerner bekann
        /// </summary>
        void Start();

        /// <summary>
        /// Stoppe die Benachrichtung
        /// </summary>
        void Stop();

        /// <summary>
        /// Prüft ob die Benachrichtung gestartet ist oder nicht.
        /// </summary>
        Boolean IsStarted { get; }
    }
}
