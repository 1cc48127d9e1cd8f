/*
 * Fills a checkable list with the portal's persons who are not yet in a given organization unit,
 * then adds the checked ones to that unit when the hosting workspace dialog closes with OK. The
 * unit-taking constructor gets the portal from the model manager service, skips anyone the unit
 * already lists, and builds one row per remaining person, including the account name found by id.
 * Setting WorkspaceDialog subscribes to its closing event and copies the localized text into the
 * dialog's title and description. The adds therefore happen only if WorkspaceDialog is set before
 * the dialog closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using PortalBuilder.IDE;
using PortalBuilder.PortalServices;
using PortalBuilder.Model;

namespace PortalBuilder.OrganizationDesigner.Controls
{
    public partial class frmAddPersonToUnit : UserControl, PortalBuilder.IDE.IDialogContent
    {
        /// <summary>
        /// The unit that confirmed persons are added to. It stays null when the parameterless
        /// constructor is used.
        /// </summary>
        IOrganizationUnit m_Unit = null;
        /// <summary>
        /// Localizes the column headers and the text only, so the list stays empty and confirming
        /// adds nobody.
        /// </summary>
        public frmAddPersonToUnit()
        {
            InitializeComponent();
            clmFirstName.Text = cydeNex.Language.GetString("STR_FIRST_NAME");
            clmLastName.Text = cydeNex.Language.GetString("STR_LAST_NAME");
            clmEmail.Text = cydeNex.Language.GetString("STR_PERSON_EMAIL");
            clmTitle.Text = cydeNex.Language.GetString("STR_PERSON_TITLE");
            clmAddress.Text = cydeNex.Language.GetString("STR_USER_ACCOUNT");
            this.Text = PortalBuilder.IDE.cydeNex.Language.GetString("STR_SELECT_PERSON");    
        }
        public frmAddPersonToUnit(IOrganizationUnit Unit)
        {
            InitializeComponent();
            clmFirstName.Text = cydeNex.Language.GetString("STR_FIRST_NAME");
            clmLastName.Text = cydeNex.Language.GetString("STR_LAST_NAME");
            clmEmail.Text = cydeNex.Language.GetString("STR_PERSON_EMAIL");
            clmTitle.Text = cydeNex.Language.GetString("STR_PERSON_TITLE");
            clmAddress.Text = cydeNex.Language.GetString("STR_USER_ACCOUNT");
            this.Text = PortalBuilder.IDE.cydeNex.Language.GetString("STR_SELECT_PERSON");    
            m_Unit = Unit;
            // If the service is missing, or GetPortal fails or returns no object, the list stays
            // empty.
            var manager = (IPortalModelManagerService)oXPortalServices.Services.GetService(typeof(IPortalModelManagerService));
            if (manager != null)
            {
                var result = manager.GetPortal();
                if (result.Sucess && result.Object != null)
                {
                    foreach (IPerson person in result.Object.OrganizationModel.Persons)
                    {
                        // The membership test compares the person's UserAccountID with the ids in
                        // the unit's PersonIds.
                        if (!UnitContainsPerson(person.UserAccountID))
                        {
                            AddPersonToLst(person);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Scans the unit's ids in order. For example, with ids {3, 7}, an argument of 7 returns
        /// true and 5 returns false.
        /// </summary>
        private bool UnitContainsPerson(int PersonID)
        {
            foreach (var item in m_Unit.PersonIds)
            {
                if (item == PersonID)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Fetches all user accounts again on every call and returns the first one whose UserID
        /// parses to ID, or null if none does. A non-numeric UserID makes int.Parse throw.
        /// </summary>
        private IUserAccount GetAccountByID(int ID)
        {
            IUserAccountCollection Accounts = oXPortalManager.Manager.GetUserAccounts();
            foreach (IUserAccount account in Accounts)
            {
                if (int.Parse(account.UserID) == ID)
                    return account;
            }
            return null;
        }

        private void AddPersonToLst(IPerson person)
        {
            if (person != null)
            {
                ListViewItem item = new ListViewItem();
                item.Text = person.FirstName;
                item.SubItems.Add(person.LastName);
                item.SubItems.Add(person.Title);
                item.SubItems.Add(person.eMail);
                IUserAccount account = GetAccountByID(person.UserAccountID);
                // Without a matching account the row has only four cells, and the account column
                // stays blank.
                if (account != null)
                    item.SubItems.Add(account.Name);
                // Keeping the person in the Tag lets the closing handler add it without looking it
                // up again.
                item.Tag = person;
                listView1.Items.Add(item);
            }
        }

        #region IDialogContent Members

        public Control Control
        {
            get { return this; }
        }

        IWorkspaceDialog m_WorkspaceDialog = null;
        public IWorkspaceDialog WorkspaceDialog
        {
            get
            {
                return m_WorkspaceDialog;
            }
            set
            {
                // Unhooks the previous dialog first, so only the current dialog's closing runs the
                // adds, and only once per close.
                if (m_WorkspaceDialog != null)
                    m_WorkspaceDialog.WorkspaceDialogClosing -= new WorkspaceDialogEventHandler(m_WorkspaceDialog_WorkspaceDialogClosing);
                m_WorkspaceDialog = value;
                if (m_WorkspaceDialog != null)
                    m_WorkspaceDialog.WorkspaceDialogClosing += new WorkspaceDialogEventHandler(m_WorkspaceDialog_WorkspaceDialogClosing);
                OnWorkspaceDialogChanged();
            }
        }

        /// <summary>
        /// Uses this.Text, which the constructor has already localized, as both the title and the
        /// description.
        /// </summary>
        private void OnWorkspaceDialogChanged()
        {
            if (m_WorkspaceDialog != null)
            {
                m_WorkspaceDialog.Title = this.Text;
                m_WorkspaceDialog.Description = this.Text;
            }
        }

        /// <summary>
        /// Does nothing if closing was cancelled or a button other than OK was pressed. On OK, each
        /// checked row's person is added to m_Unit in list order.
        /// </summary>
        void m_WorkspaceDialog_WorkspaceDialogClosing(object sender, WorkspaceDialogEventArgs e)
        {
            if (e.Cancel) return;
            if (e.Button == WorkspaceDialogButtons.OK)
            {
                foreach (ListViewItem item in listView1.Items)
                {
                    if (item.Checked)
                    {
                        // AddPersonToLst always sets a Tag; this check skips any row that has
                        // none.
                        if(item.Tag == null) continue;
                        IPerson person = item.Tag as IPerson;
                        oXPortalManager.Manager.AddPersonInOrganizationUnit(person, m_Unit);    
                    }
                }
            }
        }

        public Size DialogSize
        {
            // Matches the size of 615 by 259 set in the layout code.
            get { return new Size(615, 259); }
        }

        #endregion
    }
}
