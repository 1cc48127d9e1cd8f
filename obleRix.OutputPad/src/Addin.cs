/*
 * On item building, runs the base build, then opens a new output pad in the workspace.
 */
using System.Windows.Forms;

using PortalBuilder.Base;

[assembly: obleRix.OutputPad.Addin]

namespace obleRix.OutputPad
{
    public class Addin:AddinAttribute
    {
        public Addin()
        { }

        ~Addin()
        { }

        public override void BildItems()
        {
            base.BildItems();
            // Every call creates and shows a fresh pad.
            PortalBuilder.IDE.IPadContent ipc=new ucOutputPad();
            PortalBuilder.IDE.oXWorkSpace.WorkSpace.ShowPad(ipc);
        }
    }
}
