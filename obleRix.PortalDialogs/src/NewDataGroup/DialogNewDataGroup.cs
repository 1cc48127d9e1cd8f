/*
 * Lets the user name a new data group and builds the data group object that the hosting workspace
 * dialog then reads through DataGroup. The constructor asks the naming service for a proposed
 * name, shows it in the text box, and builds a data group with the default columns, a GUID-based
 * UMID and that name. When the text box is validated, an empty or already existing name cancels
 * with an error message. An accepted name is written into both Name and ModelName of the same data
 * group object.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using PortalBuilder.IDE;
using PortalBuilder.IDEServices;
using PortalBuilder.Model;
using PortalBuilder.PortalServices;

namespace PortalBuilder.PortalDialogs.NewDataGroup
{
    public partial class DialogNewDataGroup : UserControl, INewDataGroupDialog
    {
        public DialogNewDataGroup()
        {
            InitializeComponent();
            INamingService ns = (INamingService)PortalBuilder.IDEServices.oXIDEServices.Services.GetService(typeof(INamingService));
            this.txtName.Text = ns.GetName(oXPortalManager.Manager.Portal.DataModel);
            // Validating runs when focus leaves the text box, and setting e.Cancel keeps focus
            // there until the name is acceptable.
            txtName.Validating += new System.ComponentModel.CancelEventHandler(txtName_Validating);
            CreateNewDataGroup();
            m_DataGroup.Name = txtName.Text;
        }

        ~DialogNewDataGroup()
        {
        }

        /// <summary>
        /// The one data group this dialog hands out. The validating handler writes into it, so it
        /// has to exist before the text box can be validated.
        /// </summary>
        private IDataGroup m_DataGroup = null;

        /// <summary>
        /// The field is assigned only after every step has succeeded. An exception from a service
        /// leaves m_DataGroup null and is rethrown, so the constructor fails.
        /// </summary>
        private void CreateNewDataGroup()
        {
            try
            {
                IDataGroup dg = new PortalBuilder.Model.DataGroup();
                IDGColumn c;
                // Each column from CreateDefaultColumns is added to the new group in the order it
                // is returned.
                foreach (IDGColumn col in PortalBuilder.Model.DataGroup.CreateDefaultColumns())
                {
                    c = col;
                    dg.AddColumn(c);
                }
                IGUIDService uniqueIDService = (IGUIDService)PortalBuilder.PortalServices.oXPortalServices.Services.GetService(typeof(IGUIDService));
                INamingService namingService = (INamingService)PortalBuilder.IDEServices.oXIDEServices.Services.GetService(typeof(INamingService)); 
                dg.UMID = uniqueIDService.GetGUID();
                dg.ModelName = namingService.GetName(oXPortalManager.Manager.Portal.DataModel);
                dg.Name = dg.ModelName;
                m_DataGroup = dg;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Only the exact empty string counts as empty here, so a name made of spaces goes on to
        /// the existence check in the data model.
        /// </summary>
        private void txtName_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (txtName.Text == "")
            {
                System.Windows.Forms.MessageBox.Show( cydeNex.Language.GetString("STR_DATAGROUP_NAME_EMPTY"), cydeNex.Language.GetString("STR_NEW_DATAGROUP"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                e.Cancel = true;
            }
            else
            {
                INamingService _NamingService = (INamingService)PortalBuilder.IDEServices.oXIDEServices.Services.GetService(typeof(INamingService));
                if (_NamingService.NameExsist(oXPortalManager.Manager.Portal.DataModel, txtName.Text))
                {
                    MessageBox.Show(cydeNex.Language.GetString("STR_DATAGROUP_NAME_EXISTS"), cydeNex.Language.GetString("STR_NEW_DATAGROUP"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    e.Cancel = true;
                }
                else
                {
                    // Name and ModelName get the same text here, whereas the constructor sets
                    // ModelName from the naming service.
                    m_DataGroup.Name = txtName.Text;
                    m_DataGroup.ModelName = txtName.Text;
                }
            }
        }

        #region INewDataGroupDialog Members

        /// <summary>
        /// Holds the name from the last successful validation, or the proposed name if the text box
        /// was never validated.
        /// </summary>
        public IDataGroup DataGroup
        {
            get { return m_DataGroup; }
        }

        #endregion

        #region IDialogContent Members

        public Control Control
        {
            get { return this; }
        }

        private IWorkspaceDialog m_WorkspaceDialog = null;
        /// <summary>
        /// Every assignment reapplies the title and description. Assigning null does nothing
        /// further.
        /// </summary>
        public IWorkspaceDialog WorkspaceDialog
        {
            get
            {
                return m_WorkspaceDialog;
            }
            set
            {
                m_WorkspaceDialog = value;
                OnWorkspaceDialogChanged();
            }
        }

        /// <summary>
        /// A fixed 320 by 40 size asked of the host, regardless of the designer size.
        /// </summary>
        public Size DialogSize
        {
            get { return new Size(320, 40); }
        }

        private void OnWorkspaceDialogChanged()
        {
            if (WorkspaceDialog != null)
            {
                WorkspaceDialog.Title = cydeNex.Language.GetString("STR_DATAGROUP");
                WorkspaceDialog.Description = cydeNex.Language.GetString("STR_NEW_DATAGROUP");
            }
        }
        #endregion
    }
}
