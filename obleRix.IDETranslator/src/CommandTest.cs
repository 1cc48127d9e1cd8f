/*
 * A toolbar button named Test whose Run does nothing; the base constructor runs before Name is
 * set.
 */
using PortalBuilder.Base;
using PortalBuilder.IDE;
using System.Windows.Forms;

namespace obleRix.IDETranslator
{
    using static PortalBuilder.IDE.oXWorkSpace;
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
