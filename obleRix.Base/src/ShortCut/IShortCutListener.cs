using System;
using System.Windows.Forms;

namespace PortalBuilder.Base.ShortCut
{
    /// <summary>
    /// Is told of every key pressed with Control while the shortcut provider runs.
    /// </summary>
    public interface IShortCutListener
    {
        void Notify(Keys key, bool shift, bool ctrl, bool alt);
    }
}
