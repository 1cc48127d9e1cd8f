/*
 * Lists the layout templates, the folders under <AppBase>\Templates\Layout\ that Save as
 * template writes, for New from template.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using PortalBuilder.IDE;

namespace PortalBuilder.LayoutDesigner.Templates
{
    public class DialogSelectTemplate : UserControl, IDialogContent
    {
        private IWorkspaceDialog m_WorkspaceDialog = null;
        private ListBox lstTemplates = new ListBox();

        /// <summary>
        /// A missing folder gives an empty list without an exception. Only direct subfolders are
        /// listed, in the order GetDirectories returns them, and loose files are ignored;
        /// Path.GetFileName keeps the last path segment, e.g. "Blue" for
        /// &lt;AppBase&gt;\Templates\Layout\Blue.
        /// </summary>
        public DialogSelectTemplate(string templatesDirectory)
        {
            lstTemplates.Dock = DockStyle.Fill;
            Controls.Add(lstTemplates);
            if (Directory.Exists(templatesDirectory))
                foreach (string folder in Directory.GetDirectories(templatesDirectory))
                    lstTemplates.Items.Add(Path.GetFileName(folder));
        }

        /// <summary>
        /// The selected template's name, or null when none is selected.
        /// </summary>
        public string TemplateName
        {
            // The cast is needed because items are stored as objects; every item here is a string.
            get { return lstTemplates.SelectedItem as string; }
        }

        public Control Control
        {
            get { return this; }
        }

        public IWorkspaceDialog WorkspaceDialog
        {
            get { return m_WorkspaceDialog; }
            set
            {
                // No closing check is installed, so OK can be pressed with nothing selected and
                // callers must handle a null TemplateName.
                m_WorkspaceDialog = value;
                if (m_WorkspaceDialog != null)
                    m_WorkspaceDialog.Title = cydeNex.Language.GetString("STR_NEWFROMTEMPLATE_LAYOUT");
            }
        }

        public Size DialogSize
        {
            get { return new Size(360, 240); }
        }
    }
}
