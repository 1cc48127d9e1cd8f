/*
 * Final wizard step that can open the installed portal in a browser. The constructor gives it
 * index 101 and a finish icon. Install reads the PortalApplication that an earlier step stored in
 * the shared state and passes it to StartApplication. If the check box is ticked, StartApplication
 * builds a localhost URL and launches it.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;

namespace PortalBuilder.PortalInstaler
{
    public partial class ucFinished : BaseInstallerTab
    {
        public ucFinished()
        {
            InitializeComponent();
            this.m_Index = 101;
            this.m_Image = PortalBuilder.PortalInstaler.Properties.Resource.finish_icon_transparent;
        }
        ~ucFinished()
        {
        }
        public override void Initialize(PortalBuilder.Base.ConfigCollection state)
        {
            base.Initialize(state);
        }

        public override void Install(PortalBuilder.Base.ConfigCollection state)
        {
            base.Install(state);

            PortalApplication portalApp = state["PORTAL_APPLICTION"] as PortalApplication;
            StartApplication(portalApp);
        }

        public override void Commit(PortalBuilder.Base.ConfigCollection state)
        {
            base.Commit(state);
        }

        protected void StartApplication(PortalApplication portalApp)
        {
            if (this.chkStartApplication.Checked)
            {
                string startUrl = string.Format("http://localhost/{0}/Default.aspx", portalApp.VirtualDirectory);
                using (Process p = new Process())
                {
                p.StartInfo.FileName = startUrl;
                // Finding the Mono.Runtime type means the code is running on Mono, where the URL
                // is handed to xdg-open. Elsewhere the URL itself is started and the shell's
                // default handler opens it.
                if (Type.GetType("Mono.Runtime") != null)
                {
                    p.StartInfo.FileName = "xdg-open";
                    p.StartInfo.Arguments = startUrl;
                }
                p.Start();
                }
            }
        }
    }
}
