/*
 * A user control for naming a new data view group. The constructor creates the group with a GUID
 * as its UMID and a name suggested by the naming service from the portal's existing
 * DataViewGroups, and shows that name in the text box. When the text box validates, an empty or
 * already used name is rejected with a message; otherwise the text becomes both Name and
 * ModelName. The host reads the result through DataViewGroup, and assigning WorkspaceDialog sets
 * that dialog's title and description.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using PortalBuilder;
using PortalBuilder.IDE;
using PortalBuilder.IDEServices;
namespace PortalBuilder.PortalDialogs.NewDataViewGroup
{
    public partial class DialogNewDataVewGroup : UserControl, INewDataVewGroupDialog
    {
        private Model.IDataViewGroup m_DataViewGroup = null;
        private IWorkspaceDialog m_WorkspaceDialog = null;
        public DialogNewDataVewGroup()
        {
            InitializeComponent();

            // The suggested name is derived from the current DataViewGroups collection, so it
            // depends on which groups the portal already holds.
            INamingService naming = (INamingService)oXIDEServices.Services.GetService(typeof(INamingService));
            txtName.Text = naming.GetName(oXPortalManager.Manager.Portal.DataModel.DataViewGroups);

            txtName.Validating += new CancelEventHandler(txtName_Validating);

            // This runs after the Validating handler is attached. CreateNewDataViewGroup asks the
            // naming service again and overwrites the text box, so the text box and the group's
            // Name end up with the group's own generated name.
            CreateNewDataViewGroup();
            m_DataViewGroup.Name = this.txtName.Text;

        }

        ~DialogNewDataVewGroup()
        {
        }

        void CreateNewDataViewGroup()
        {
            try
            {
                Model.IDataViewGroup DataViewGroup = new Model.DataViewGroup();

                PortalServices.IGUIDService guid = (PortalServices.IGUIDService)PortalServices.oXPortalServices.Services.GetService(typeof(PortalServices.IGUIDService));
                INamingService naming = (INamingService)oXIDEServices.Services.GetService(typeof(INamingService));

                DataViewGroup.UMID = guid.GetGUID();
                DataViewGroup.ModelName = naming.GetName(oXPortalManager.Manager.Portal.DataModel.DataViewGroups);

                DataViewGroup.Name = DataViewGroup.ModelName;
                this.m_DataViewGroup = DataViewGroup;
                txtName.Text = DataViewGroup.Name;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Validating runs when focus leaves the text box; setting e.Cancel keeps focus there. The
        /// group is changed only on success, so DataViewGroup keeps the last accepted name, or the
        /// generated one if validation never passed.
        /// </summary>
        private void txtName_Validating(object sender, CancelEventArgs e)
        {
            if (txtName.Text == "")
            {
                MessageBox.Show(cydeNex.Language.GetString("STR_DATAVIEWGROUP_NAME_EMPTY"), cydeNex.Language.GetString("STR_NEW_DATAVEWGROUP"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Cancel = true;
            }
            else
            {
                INamingService naming = (INamingService)oXIDEServices.Services.GetService(typeof(INamingService));
                if (naming.NameExsist(oXPortalManager.Manager.Portal.DataModel.DataViewGroups, txtName.Text))
                {
                    MessageBox.Show(cydeNex.Language.GetString("STR_DATAGROUP_NAME_EXISTS"), cydeNex.Language.GetString("STR_NEW_DATAGROUP"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    e.Cancel = true;
                }
                else
                {
                    // Name and ModelName are kept identical so the entered name is also the model
                    // name.
                    m_DataViewGroup.Name = txtName.Text;
                    m_DataViewGroup.ModelName = txtName.Text;
                }
            }
        }

        #region IDialogContent Members

        /// <summary>
        /// Returns the single instance created in the constructor; it is never replaced afterwards.
        /// </summary>
        public Model.IDataViewGroup DataViewGroup
        {
            get { return m_DataViewGroup; }
        }

        public System.Windows.Forms.Control Control
        {
            get { return this; }
        }

        public IDE.IWorkspaceDialog WorkspaceDialog
        {
            get { return m_WorkspaceDialog; }
            // Setting null stores it but leaves no title or description to update.
            set
            {
                m_WorkspaceDialog = value;
                OnWorkspaceDialogChanged();
            }
        }

        /// <summary>
        /// A fixed size, independent of the control's current Size.
        /// </summary>
        public Size DialogSize
        {
            get { return new System.Drawing.Size(320,40); }
        }

        void OnWorkspaceDialogChanged()
        {
            if (WorkspaceDialog != null)
            {
                WorkspaceDialog.Title = cydeNex.Language.GetString("STR_DATAVIEWGROUP");
                WorkspaceDialog.Description = cydeNex.Language.GetString("STR_NEW_DATAVIEWGROUP");
            }
        }
        #endregion
    }
}
