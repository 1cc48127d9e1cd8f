/*
 * Startup runs in a fixed order, and one callback reports progress on the splash: first the
 * licence text, then each message from the add-in manager, and the licence text again in the
 * workspace title. A failed licence check or an exception while reading or building add-ins closes
 * the splash, shows a message box and returns before Application.Run, so no workspace window
 * opens. After the main form closes, the shortcut provider is stopped and the services are
 * disposed.
 */
using System;
using System.Windows.Forms;
using obleRix.LicenseV2;
using PortalBuilder;
using PortalBuilder.Base;
using PortalBuilder.Base.ShortCut;
using PortalBuilder.IDE;
using PortalBuilder.IDEServices;

namespace IDEMain
{
    /// <summary>
    /// Starts the IDE: the splash, the licence check, the IDE services and the add-ins found beside
    /// the program, then the workspace window until it closes.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            FrmSplashScreen splash = new FrmSplashScreen();
            splash.Show();
            // Refresh repaints the splash at once, because the message loop is not running yet and
            // nothing else would paint the new text.
            SendMessageEventHandler showMessage = delegate(string msg)
            {
                splash.SetText(msg);
                splash.Refresh();
            };
            showMessage(string.Empty);

            string licenceText;
            LicenseChekerService licence = (LicenseChekerService)LicenseServices.Services.GetService(typeof(LicenseChekerService));
            if (!licence.isLicense(typeof(Program).Assembly, out licenceText))
            {
                splash.Close();
                MessageBox.Show(cydeNex.Language.GetString("STR_NO_LICENSE"), AsmInfo.GetAssemblyTitel());
                return;
            }
            showMessage(licenceText);

            ServiceManger services = oXIDEServices.Services;
            IPortalAddinManager addins = PortalAddingManager.Manager;
            // The splash callback stays attached only while add-ins are read and built. On success
            // it is detached before the workspace is prepared.
            addins.OnSendMessage += showMessage;
            try
            {
                // Add-ins are read before they are built. An exception from either step ends
                // startup and shows its message.
                addins.ReadAddins();
                addins.BuildAddins();
            }
            catch (Exception ex)
            {
                splash.Close();
                MessageBox.Show(ex.Message, AsmInfo.GetAssemblyTitel());
                return;
            }
            addins.OnSendMessage -= showMessage;

            IWorkspace workspace = oXWorkSpace.WorkSpace;
            workspace.Title = AsmInfo.GetAssemblyTitel() + licenceText;
            workspace.PrepareToShow();
            splash.Close();
            tellaRio.Factory.ExecudeCommand("IDE\\StartupPage\\Show\\", null);
            Application.Run(workspace.MainForm);

            // Reached only after the main form closes. The shortcut provider is stopped before the
            // services are disposed.
            oXShortCutProvider.Stop();
            services.Dispose();
        }
    }
}
