/*
 * Wizard page whose Initialize takes the installer and the shared PortalApplication from state,
 * creating one named after the configured application name if none is there. After that, each
 * change in either text box writes into that object and sets whether Next is allowed. Commit
 * copies only the name back into the portal configuration.
 */
using System;
using System.Windows.Forms;
using PortalBuilder.Base;
using PortalBuilder.IDEControls;

namespace PortalBuilder.PortalInstaler
{
    /// <summary>
    /// The first wizard page: the name of the portal's web application and the folder it runs
    /// from, kept in a PortalApplication under "PORTAL_APPLICTION" of the shared state for the
    /// web server page. Next is allowed only while both are filled.
    /// </summary>
    public class ucApplication : BaseInstallerTab
    {
        private PortalApplication m_PortalApplication = null;
        private IInstaller m_Instaler = null;
        private Panel pnlApplication;
        private oXMultilangLabel lblName;
        private oXMultilangLabel lblPath;
        private TextBox txtName;
        private TextBox txtPath;

        public ucApplication()
        {
            InitializeComponent();
            // Through CompareTo, index 1 sorts this page before pages with higher indexes, such as
            // the database page's 4.
            m_Index = 1;
        }

        private void InitializeComponent()
        {
            this.pnlApplication = new Panel();
            this.lblName = new oXMultilangLabel();
            this.lblPath = new oXMultilangLabel();
            this.txtName = new TextBox();
            this.txtPath = new TextBox();
            this.pnlApplication.SuspendLayout();
            this.SuspendLayout();
            this.lblName.Location = new System.Drawing.Point(13, 10);
            this.lblName.Size = new System.Drawing.Size(152, 23);
            this.lblName.STR_ID = "STR_ApplicationName";
            this.txtName.Location = new System.Drawing.Point(171, 10);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(180, 21);
            this.txtName.TextChanged += new EventHandler(this.txtName_TextChanged);
            this.lblPath.Location = new System.Drawing.Point(13, 38);
            this.lblPath.Size = new System.Drawing.Size(152, 23);
            this.lblPath.STR_ID = "STR_ApplicationPath";
            this.txtPath.Location = new System.Drawing.Point(171, 38);
            this.txtPath.Name = "txtPath";
            this.txtPath.Size = new System.Drawing.Size(180, 21);
            this.txtPath.TextChanged += new EventHandler(this.txtName_TextChanged);
            this.pnlApplication.Controls.Add(this.lblName);
            this.pnlApplication.Controls.Add(this.txtName);
            this.pnlApplication.Controls.Add(this.lblPath);
            this.pnlApplication.Controls.Add(this.txtPath);
            this.pnlApplication.Dock = DockStyle.Fill;
            this.Controls.Add(this.pnlApplication);
            this.Controls.SetChildIndex(this.pnlApplication, 0);
            this.Name = "ucApplication";
            this.pnlApplication.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public override void Initialize(ConfigCollection state)
        {
            base.Initialize(state);
            m_Instaler = state["INSTALLER"] as IInstaller;
            m_PortalApplication = state["PORTAL_APPLICTION"] as PortalApplication;
            if (m_PortalApplication == null)
            {
                m_PortalApplication = new PortalApplication();
                m_PortalApplication.Name = PortalConfig.Config.ApplicationName;
                state["PORTAL_APPLICTION"] = m_PortalApplication;
            }
            // Setting Text raises TextChanged only when the text differs, so the direct call below
            // still updates Next when the boxes already held these values.
            txtName.Text = m_PortalApplication.Name;
            txtPath.Text = m_PortalApplication.Path;
            txtName_TextChanged(this, EventArgs.Empty);
        }

        public override void Commit(ConfigCollection state)
        {
            base.Commit(state);
            PortalConfig.Config.ApplicationName = m_PortalApplication.Name;
        }

        private void txtName_TextChanged(object sender, EventArgs e)
        {
            // Ignores TextChanged events that come before Initialize has set the application
            // object.
            if (m_PortalApplication == null)
                return;
            m_PortalApplication.Name = txtName.Text;
            m_PortalApplication.Path = txtPath.Text;
            // A name with an empty path disables Next; whitespace counts as filled.
            m_Instaler.InstallerCommands.AllowNext = !string.IsNullOrEmpty(txtName.Text) && !string.IsNullOrEmpty(txtPath.Text);
        }
    }
}
