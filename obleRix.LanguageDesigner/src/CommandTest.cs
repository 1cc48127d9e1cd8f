/*
 * Adds a toolbar command named "Test" whose Run does nothing when invoked.
 */
namespace PortalBuilder.LanguageDesigner
{
    public class CommandTest : PortalBuilder.IDE.AbstractToolbarButton
    {
        public CommandTest() : base()
        {
            Name = "Test";
        }

        public override void Run()
        {
        }
    }
}
