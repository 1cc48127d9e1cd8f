using System;
using System.Windows.Forms;

namespace PortalBuilder.Base.ShortCut
{
    /// <summary>
    /// Hands Control shortcuts to the attached listeners on the UI thread.
    /// </summary>
    public interface IShortCutProvider : IDisposable
    {
        void Attach(IShortCutListener shortCutListener);
        void Deattach(IShortCutListener shortCutListener);
        void Start();
        void Stop();
        bool IsStarted { get; }
        /// <summary>
        /// The key of the shortcut before the current one, for two-key shortcuts.
        /// </summary>
        Keys PreviousKey { get; }
    }
}
