/*
 * Asks for the name of a new process (unique in the portal) and adds the process to the model.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PortalBuilder.IDE;
using PortalBuilder.IDEServices;
using PortalBuilder.Model;

namespace PortalBuilder.ProcessPad
{
    /// <summary>
    /// Modal form: OK closes it only after a valid name has been added, while Cancel closes it
    /// through the button's DialogResult.
    /// </summary>
    public class frmNewProcess : Form
    {
        /// <summary>
        /// The model the new process is added to, and the same one whose names are checked.
        /// </summary>
        private IPortalProcessModel m_ProcessModel = null;
        private IPortalProcess m_Process = null;
        private TextBox txtName = new TextBox();
        private Button btnOK = new Button();
        private Button btnCancel = new Button();

        public frmNewProcess(IPortalProcessModel processModel)
        {
            m_ProcessModel = processModel;
            Text = cydeNex.Language.GetString("STR_NEW_PROCESS");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new Size(300, 70);
            txtName.SetBounds(10, 10, 280, 20);
            btnOK.SetBounds(130, 40, 75, 23);
            btnCancel.SetBounds(215, 40, 75, 23);
            btnOK.Text = cydeNex.Language.GetString("STR_OK");
            btnCancel.Text = cydeNex.Language.GetString("STR_CANCEL");
            btnCancel.DialogResult = DialogResult.Cancel;
            btnOK.Click += new EventHandler(btnOK_Click);
            Controls.AddRange(new Control[] { txtName, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;

            INamingService naming = (INamingService)oXIDEServices.Services.GetService(typeof(INamingService));
            // Proposes a generated name based on the processes already in the model.
            txtName.Text = naming.GetName(m_ProcessModel.ProcessCollection);
        }

        /// <summary>
        /// An empty or existing name is refused; otherwise the process is added to the model.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            INamingService naming = (INamingService)oXIDEServices.Services.GetService(typeof(INamingService));
            // A name of only spaces is refused as empty, yet the existence check and the stored
            // name use the text as typed, untrimmed.
            if (txtName.Text.Trim() == string.Empty || naming.NameExists(m_ProcessModel.ProcessCollection, txtName.Text))
            {
                MessageBox.Show(cydeNex.Language.GetString("STR_PROCESS_NAME_EXISTS"), cydeNex.Language.GetString("STR_PROCESSES"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                // The form stays open so the user can correct the name.
                return;
            }
            // The process joins the model's collection here, before the form closes, so the caller
            // finds it already added.
            m_Process = new PortalProcess();
            m_Process.ProcessName = txtName.Text;
            m_ProcessModel.ProcessCollection.Add(m_Process);
            // Setting DialogResult closes the form shown with ShowDialog and reports OK.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The process added on OK; null until then.
        /// </summary>
        public IPortalProcess Process
        {
            // Stays null when the form is cancelled or every name tried was refused.
            get { return m_Process; }
        }
    }
}
