/*
 * Edit pane of the organization itself. Each edit is written straight into the organization and
 * marks the designer dirty.
 */
using System;
using System.Windows.Forms;
using PortalBuilder.IDE;
using PortalBuilder.Model;

namespace PortalBuilder.OrganizationDesigner.Controls
{
    public class ucOrganization : UserControl
    {
        private IOrganization m_Organization = null;
        private IModelDesigner m_Designer = null;
        private TextBox txtName = new TextBox();
        private TextBox txtDescription = new TextBox();
        private TextBox txtAddress = new TextBox();
        private TextBox txtWebSite = new TextBox();
        private TextBox txtEmail = new TextBox();
        private TextBox txtPhone = new TextBox();
        private TextBox txtFax = new TextBox();

        public ucOrganization(IOrganization organization, IModelDesigner designer)
        {
            Dock = DockStyle.Fill;
            m_Organization = organization;
            TableLayoutPanel table = FieldTable.Create(this);
            // Each Add shows the current value and passes a delegate that copies the box's text
            // back into the matching organization property.
            Add(table, "STR_NAME", txtName, organization.Name, delegate { m_Organization.Name = txtName.Text; });
            Add(table, "STR_DESCRIPTION", txtDescription, organization.Description, delegate { m_Organization.Description = txtDescription.Text; });
            Add(table, "STR_ADDRESS", txtAddress, organization.Address, delegate { m_Organization.Address = txtAddress.Text; });
            Add(table, "STR_WEBSITE", txtWebSite, organization.WebSite, delegate { m_Organization.WebSite = txtWebSite.Text; });
            Add(table, "STR_EMAIL", txtEmail, organization.Email, delegate { m_Organization.Email = txtEmail.Text; });
            Add(table, "STR_PHONE", txtPhone, organization.Phone, delegate { m_Organization.Phone = txtPhone.Text; });
            Add(table, "STR_FAX", txtFax, organization.Fax, delegate { m_Organization.Fax = txtFax.Text; });
            // The designer is kept only after the boxes are filled, so filling them marks nothing.
            m_Designer = designer;
        }

        /// <summary>
        /// box.Text is set before the handler is attached, so the initial fill calls no write
        /// delegate.
        /// </summary>
        private void Add(TableLayoutPanel table, string stringID, TextBox box, string value, Action write)
        {
            box.Text = value;
            box.TextChanged += delegate
            {
                // Every text change writes the whole text into the organization at once, so the
                // model always matches the box.
                write();
                // The null check lets a pane built with a null designer still edit the
                // organization.
                if (m_Designer != null) m_Designer.IsDirty = true;
            };
            // The label and box are placed only after the box is filled and wired.
            FieldTable.AddRow(table, stringID, box);
        }
    }
}
