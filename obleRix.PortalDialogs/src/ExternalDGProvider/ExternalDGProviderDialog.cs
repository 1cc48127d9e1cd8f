/*
 * Lists each builder type name that the external data-group provider factory returns and, when the
 * host workspace dialog closes with OK, records the selected one as ProviderType. A host is
 * attached through WorkspaceDialog. The setter moves the closing-event subscription to the new
 * host, sets the host's title and description, and disables its OK button. Selecting a list item
 * turns OK back on. ProviderType stays empty unless the dialog closes with OK while an item is
 * selected. ExternalDGProviderDialogBuilder reports the ISelectExternalDGProviderDialog interface
 * name as its Type and creates a new dialog on every Build call.
 */
using PortalBuilder.Model;
using System.Collections.Generic;
using PortalBuilder.Base.Factory;

namespace PortalBuilder.PortalDialogs.ExternalDGProvider
{
    /// <summary>
    /// Dialog for add external datagroup provider  
    /// </summary>
    public partial class ExternalDGProviderDialog : System.Windows.Forms.UserControl, PortalBuilder.IDE.ISelectExternalDGProviderDialog
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ExternalDGProviderDialog() 
        {
            InitializeComponent();

            // The names come from the factory typed by the provider interface and its builder
            // type; if the factory returns null, the list stays empty.
            ICollection<string> builderTypes = oXFactory<IExternalDataGroupProvider, ExternalDataGroupProviderBuilder>.Factory.GetAllBulderTypes();
            if (builderTypes != null)
            {
                foreach (string type in builderTypes)
                    lstProvider.Items.Add(type);
            }
            // Any selection change enables OK, so OK stays disabled until the user picks a
            // provider.
            lstProvider.SelectedIndexChanged += new System.EventHandler(lstProvider_SelectedIndexChanged);
        }

        ~ExternalDGProviderDialog()
        {
        }

        /// <summary>
        /// Empty until the closing handler copies the selection into it; callers read it through
        /// ProviderType after the dialog has closed.
        /// </summary>
        private string m_ProviderType = string.Empty;
        /// <summary>
        /// Get provider type
        /// </summary>
        public string ProviderType
        {
            get
            {
                return m_ProviderType;
            }
        }


        #region IDialogContent Members

        /// <summary>
        /// Get control of this instance
        /// </summary>
        public System.Windows.Forms.Control Control
        {
            get
            {
                return this;
            }
        }

        private PortalBuilder.IDE.IWorkspaceDialog m_WorkspaceDialog = null;
        /// <summary>
        /// Get or set workspace dialog.
        /// </summary>
        public PortalBuilder.IDE.IWorkspaceDialog WorkspaceDialog
        {
            get
            {
                return m_WorkspaceDialog;
            }
            set
            {
                // Unsubscribing from the previous host first means an earlier host's OK close
                // cannot overwrite m_ProviderType. The new delegate equals the one added before,
                // so -= removes it.
                if (m_WorkspaceDialog != null)
                    m_WorkspaceDialog.WorkspaceDialogClosing -= new PortalBuilder.IDE.WorkspaceDialogEventHandler(m_WorkspaceDialog_WorkspaceDialogClosing);
                m_WorkspaceDialog = value;
                if (m_WorkspaceDialog != null)
                    m_WorkspaceDialog.WorkspaceDialogClosing += new PortalBuilder.IDE.WorkspaceDialogEventHandler(m_WorkspaceDialog_WorkspaceDialogClosing);
                // Also runs when value is null, and then does nothing.
                OnWorkspaceDialogChanged();
            }
        }

        /// <summary>
        /// Get suggested dialog size.
        /// </summary>
        public System.Drawing.Size DialogSize
        {
            get
            {
                // A fixed suggestion of 338 x 130, independent of the list box's designer size of
                // 150 x 147.
                return new System.Drawing.Size(338, 130);
            }
        }

        private void OnWorkspaceDialogChanged()
        {
            if (WorkspaceDialog != null)
            {
                WorkspaceDialog.Description = IDE.cydeNex.Language.GetString("STR_SELECT_EXTERNAL_DATAGROUP_PROVIDER");
                WorkspaceDialog.Title = IDE.cydeNex.Language.GetString("STR_DATAGROUP_PROVIDER"); 
                // OK starts disabled, and lstProvider_SelectedIndexChanged enables it on the first
                // selection.
                WorkspaceDialog.EnableButton(IDE.WorkspaceDialogButtons.OK,false);
            }
        }

        private void m_WorkspaceDialog_WorkspaceDialogClosing(object sender, IDE.WorkspaceDialogEventArgs e)
        {
            // A Cancel click, any other button, or a close already cancelled by another handler
            // leaves m_ProviderType as it was.
            if (e.Cancel || e.Button != IDE.WorkspaceDialogButtons.OK)
                return;
            if (lstProvider.SelectedItem == null)
                return; 
            // Stores the item text as-is, which is one of the factory names added in the
            // constructor.
            m_ProviderType = lstProvider.SelectedItem.ToString();
        }

        #endregion
        void lstProvider_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            WorkspaceDialog.EnableButton(IDE.WorkspaceDialogButtons.OK, true); 
        }
    }

        /// <summary>
        /// Builder for external datagroup provider
        /// </summary>
    public class ExternalDGProviderDialogBuilder : PortalBuilder.IDE.IDEDialogBuilder
    {
        public ExternalDGProviderDialogBuilder()
        {
        }

        /// <summary>
        /// Get type of this builder
        /// </summary>
        public override string Type
        {
            get
            {
                // The bare interface name without its namespace,
                // "ISelectExternalDGProviderDialog".
                return typeof(IDE.ISelectExternalDGProviderDialog).Name;
            }
        }

        /// <summary>
        /// Build instance.
        /// </summary>
        /// <returns>Return instance of external datagroup provider dialog</returns>
        public override IDE.IDialogContent Build()
        {
            return new ExternalDGProviderDialog();
        }

        /// <summary>
        /// Build instance with values
        /// </summary>
        /// <param name="constructorValues">values for constructor</param>
        /// <returns>Return instance of external datagroup provider dialog</returns>
        public override IDE.IDialogContent Build(object[] constructorValues)
        {
            return new ExternalDGProviderDialog();
        }
    }
}
