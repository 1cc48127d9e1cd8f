/*
 * Edits one person record from the portal's organization model through five text boxes, choosing
 * the record by user account ID. The constructor finds the person by scanning the portal's
 * persons, or creates and registers a new one. It fills the boxes and only then stores the
 * designer. The TextChanged handlers that this filling fires therefore skip their dirty flag, and
 * the constructor sets the flag itself: true for a new person, false otherwise. After that, every
 * edit is written straight into the shared person object and marks the designer dirty.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using PortalBuilder.Base;
using PortalBuilder.Model;
using PortalBuilder.PortalServices;

namespace PortalBuilder.OrganizationDesigner.Controls
{
    public partial class ucPerson : UserControl
    {
        /// <summary>
        /// The object taken from the model's Persons, or newly added to it. The handlers write to
        /// it in place, so edits land in that same object.
        /// </summary>
        IPerson m_Person = null;
        PortalBuilder.IDE.IModelDesigner m_Designer = null;

        public ucPerson()
        {
            InitializeComponent();
        }

        public ucPerson(int UserAccountID, PortalBuilder.IDE.IModelDesigner Designer)
        {
            InitializeComponent();
            m_Person = GetPersonByAccountID(UserAccountID);
            bool IsDirty = false;
            // No person is linked to this account yet. A new one gets a fresh GUID as UMID and the
            // account ID, and is passed to the portal manager before any field is shown.
            if (m_Person == null)
            {
                IGUIDService service = PortalBuilder.PortalServices.oXPortalServices.Services.GetService(typeof(IGUIDService)) as IGUIDService;
                m_Person = new PortalBuilder.Model.Person();
                m_Person.UMID = service.GetGUID();
                m_Person.UserAccountID = UserAccountID;
                PortalBuilder.IDE.oXPortalManager.Manager.AddPerson(m_Person);
                IsDirty = true;
            }
            txtAddress.Text = m_Person.Address;
            txtEmail.Text = m_Person.eMail;
            txtFirstName.Text =  m_Person.FirstName;
            txtLastName.Text = m_Person.LastName;
            txtTitle.Text = m_Person.Title;
            m_Designer = Designer;
            m_Designer.IsDirty = IsDirty;
            lblTitle.Text = m_Person.FirstName + " " + m_Person.LastName;
        }

        /// <summary>
        /// Returns the first person whose UserAccountID equals ID. Returns null when the service is
        /// missing, when GetPortal fails or yields no portal, or when no person matches.
        /// </summary>
        private IPerson GetPersonByAccountID(int ID)
        {
            IPortalModelManagerService service = PortalBuilder.PortalServices.oXPortalServices.Services.GetService(typeof(IPortalModelManagerService)) as IPortalModelManagerService;
            if (service != null)
            {
                ServiceReturn<PortalBuilder.Model.CPortal> ret = service.GetPortal();
                if (ret.Sucess && ret.Object != null)
                {
                    foreach (IPerson p in ret.Object.OrganizationModel.Persons)
                    {
                        if (p.UserAccountID == ID)
                        {
                            return p;
                        }
                    }
                }
            }
            return null;
        }

        private void txtFirstName_TextChanged(object sender, EventArgs e)
        {
            m_Person.FirstName = txtFirstName.Text;
            // The heading joins first and last name with a space. Both name handlers rebuild it
            // from the model, so editing one name keeps the other as stored.
            lblTitle.Text = m_Person.FirstName + " " + m_Person.LastName;
            if (m_Designer != null) m_Designer.IsDirty = true;
        }

        private void txtLastName_TextChanged(object sender, EventArgs e)
        {
            m_Person.LastName = txtLastName.Text;
            lblTitle.Text = m_Person.FirstName + " " + m_Person.LastName;
            if (m_Designer != null) m_Designer.IsDirty = true;
        }

        private void txtTitle_TextChanged(object sender, EventArgs e)
        {
            m_Person.Title = txtTitle.Text;
            if (m_Designer != null) m_Designer.IsDirty = true;
        }

        private void txtAddress_TextChanged(object sender, EventArgs e)
        {
            m_Person.Address = txtAddress.Text;
            
            if (m_Designer != null) m_Designer.IsDirty = true;
        }

        private void txtEmail_TextChanged(object sender, EventArgs e)
        {
            m_Person.eMail = txtEmail.Text;
            if (m_Designer != null) m_Designer.IsDirty = true;
        }

    }
}
