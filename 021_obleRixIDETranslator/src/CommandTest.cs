using PortalBuilder.Base;
using PortalBuilder.IDE;
using PortalBuilder.IDE.oXWorkSpace;
using System.Windows.Forms;

namespace obleRix.IDETranslator
{
    /// <summary>
    /// Toolbar button named Test; Run does nothing when clicked.
    /// </summary>
    public class CommandTest : AbstractToolbarButton
    {
        public CommandTest()
            : base()
        {
            Name = "Test";
        }

        public override void Run()
        {

        }
    }

}
