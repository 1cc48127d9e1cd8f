using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using PortalBuilder.Base;

namespace PortalBuilder.PortalInstaler
{
    /// <summary>
    /// The wizard that shows its pages one after another and commits them all at the end.
    /// </summary>
    public interface IInstaller
    {
        void Next();
        bool IsLastTab { get; }
        IEnumerable<IInstalerTab> Installers { get; }
        IInstallerCommands InstallerCommands { get; set; }
        ConfigCollection State { get; }
    }

    /// <summary>
    /// One page of the wizard; pages are ordered by their comparison.
    /// </summary>
    public interface IInstalerTab : System.IComparable
    {
        Control Control { get; }
        Image Icon { get; }
        bool IsInitialized { get; }
        void Initialize(ConfigCollection state);
        void Install(ConfigCollection state);
        void Commit(ConfigCollection state);
        void Rollback(ConfigCollection state);
    }

    /// <summary>
    /// The wizard's buttons, given by the form that hosts it.
    /// </summary>
    public interface IInstallerCommands
    {
        bool AllowNext { get; set; }
        bool AllowBack { get; set; }
    }
}
