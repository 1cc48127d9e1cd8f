/*
 * Edit pane of one organization unit: its name and description, written straight into the unit,
 * and the persons in it, to whom more are added through frmAddPersonToUnit. Each change marks the
 * designer dirty.
 */
using System;
using System.Windows.Forms;
using PortalBuilder.IDE;
using PortalBuilder.Model;

namespace PortalBuilder.OrganizationDesigner.Controls
{
    public class ucOrganizationUnit : UserControl
    {
        private IOrganizationUnit m_Unit = null;
        private IModelDesigner m_Designer = null;
        private TextBox txtName = new TextBox();
        private TextBox txtDescription = new TextBox();
        private ListBox lstPersons = new ListBox();
        private Button btnAddPerson = new Button();

        public ucOrganizationUnit(IOrganizationUnit unit, IModelDesigner designer)
        {
            Dock = DockStyle.Fill;
            m_Unit = unit;
            TableLayoutPanel table = FieldTable.Create(this);
            // The texts are set before the handlers are attached, so filling them writes nothing
            // back.
            txtName.Text = unit.Name;
            txtDescription.Text = unit.Description;
            FieldTable.AddRow(table, "STR_NAME", txtName);
            FieldTable.AddRow(table, "STR_DESCRIPTION", txtDescription);
            FieldTable.AddRow(table, "STR_PERSONS", lstPersons);
            btnAddPerson.Text = cydeNex.Language.GetString("STR_SELECT_PERSON");
            // The button row passes an empty string ID for its label.
            FieldTable.AddRow(table, "", btnAddPerson);
            FillPersons();
            // These handlers use m_Designer without a null check, so the designer must not be null
            // once editing starts.
            txtName.TextChanged += delegate { m_Unit.Name = txtName.Text; m_Designer.IsDirty = true; };
            txtDescription.TextChanged += delegate { m_Unit.Description = txtDescription.Text; m_Designer.IsDirty = true; };
            btnAddPerson.Click += new EventHandler(btnAddPerson_Click);
            m_Designer = designer;
        }

        /// <summary>
        /// Clears and rebuilds the list: a person is shown as "FirstName LastName" when their
        /// UserAccountID is in the unit's PersonIds, in the order of the portal's Persons.
        /// </summary>
        private void FillPersons()
        {
            lstPersons.Items.Clear();
            foreach (IPerson person in oXPortalManager.Manager.Portal.OrganizationModel.Persons)
            {
                // Persons whose account ID is not in PersonIds are left out.
                if (m_Unit.PersonIds.Contains(person.UserAccountID))
                    lstPersons.Items.Add(person.FirstName + " " + person.LastName);
            }
        }

        private void btnAddPerson_Click(object sender, EventArgs e)
        {
            // The dialog is given this unit; only on OK is the list rebuilt and the designer
            // marked dirty.
            frmAddPersonToUnit dialog = new frmAddPersonToUnit(m_Unit);
            if (oXWorkSpace.WorkSpace.CreateDialog(dialog).ShowWorkspaceDialog() == DialogResult.OK)
            {
                FillPersons();
                m_Designer.IsDirty = true;
            }
        }
    }
}
