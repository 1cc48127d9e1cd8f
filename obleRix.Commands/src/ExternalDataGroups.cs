/*
 * Lets the user pick an external data group provider type, then creates that provider through its
 * factory. The provider's configuration is shown, it is synchronized, and it is handed to the
 * portal manager to add its tables. A cancelled selection returns null.
 */
using PortalBuilder.Base;
using PortalBuilder.IDE;
using PortalBuilder.Model;
using PortalBuilder.Base.Factory;
using System.Windows.Forms;

namespace PortalBuilder.Commands
{
    [Command("IDE\\DataGroups\\External\\")]
    public class ExternalDataGroups : AbstractCommand
    {
        public ExternalDataGroups():base()
        { }

        public override object Run()
        {
            IExternalDataGroupProvider externalProvider = null;
            ISelectExternalDGProviderDialog selectDlg = oXFactory<IDialogContent, IDEDialogBuilder>.Factory.Create(typeof(ISelectExternalDGProviderDialog).Name ) as ISelectExternalDGProviderDialog;
            IWorkspaceDialog wDlg = oXWorkSpace.WorkSpace.CreateDialog(selectDlg);  
            if(wDlg.ShowWorkspaceDialog()==DialogResult.OK)
            {
                // Processes pending window messages after the selection dialog closes, before the
                // provider work starts.
                Application.DoEvents();
                externalProvider = oXFactory<IExternalDataGroupProvider, ExternalDataGroupProviderBuilder>.Factory.Create((selectDlg.ProviderType));
                // Configuration comes before Synchronize, and synchronizing comes before the
                // manager adds the provider's external tables.
                externalProvider.ShowConfig();
                externalProvider.Synchronize();
                oXPortalManager.Manager.AddExternalTables(externalProvider);
            }
            return externalProvider;
        }

    }
}
